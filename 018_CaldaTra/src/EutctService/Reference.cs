namespace EutctService {
    using System;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="searchOMSLocationHistoryByIdResponse", WrapperNamespace="http://services.eaf.ema.europa.eu/", IsWrapped=true)]
    public class searchOMSLocationHistoryByIdResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://services.eaf.ema.europa.eu/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string @return;

        public searchOMSLocationHistoryByIdResponse() {
        }
        
        public searchOMSLocationHistoryByIdResponse(string @return) {
            this.@return = @return;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "8.0.0")]
    public class EutctPortTypeClient : System.ServiceModel.ClientBase<EutctService.EutctPortType>, EutctService.EutctPortType {
        
        public EutctPortTypeClient() : 
                base(EutctPortTypeClient.GetDefaultBinding(), EutctPortTypeClient.GetDefaultEndpointAddress()) {
            this.Endpoint.Name = EndpointConfiguration.EutctPortTypePort.ToString();
        }
        
        public EutctPortTypeClient(EndpointConfiguration endpointConfiguration) : 
                base(EutctPortTypeClient.GetBindingForEndpoint(endpointConfiguration), EutctPortTypeClient.GetEndpointAddress(endpointConfiguration)) {
            this.Endpoint.Name = endpointConfiguration.ToString();
        }
        
        public EutctPortTypeClient(EndpointConfiguration endpointConfiguration, string remoteAddress) : 
                base(EutctPortTypeClient.GetBindingForEndpoint(endpointConfiguration), new System.ServiceModel.EndpointAddress(remoteAddress)) {
            this.Endpoint.Name = endpointConfiguration.ToString();
        }
        
        public EutctPortTypeClient(EndpointConfiguration endpointConfiguration, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(EutctPortTypeClient.GetBindingForEndpoint(endpointConfiguration), remoteAddress) {
            this.Endpoint.Name = endpointConfiguration.ToString();
        }
        
        public EutctPortTypeClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<EutctService.getManufacturerFunctionsResponse> EutctService.EutctPortType.getManufacturerFunctionsAsync(EutctService.getManufacturerFunctions request) {
            return base.Channel.getManufacturerFunctionsAsync(request);
        }
        
        public System.Threading.Tasks.Task<EutctService.getManufacturerFunctionsResponse> getManufacturerFunctionsAsync() {
            EutctService.getManufacturerFunctions inValue = new EutctService.getManufacturerFunctions();
            return ((EutctService.EutctPortType)(this)).getManufacturerFunctionsAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<EutctService.searchATCcodeResponse> EutctService.EutctPortType.searchATCcodeAsync(EutctService.searchATCcode request) {
            return base.Channel.searchATCcodeAsync(request);
        }
        
        public System.Threading.Tasks.Task<EutctService.searchATCcodeResponse> searchATCcodeAsync(string searchText, string type) {
            EutctService.searchATCcode inValue = new EutctService.searchATCcode();
            inValue.searchText = searchText;
            inValue.type = type;
            return ((EutctService.EutctPortType)(this)).searchATCcodeAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<EutctService.getListModDateResponse> EutctService.EutctPortType.getListModDateAsync(EutctService.getListModDate request) {
            return base.Channel.getListModDateAsync(request);
        }
        
        public System.Threading.Tasks.Task<EutctService.getListModDateResponse> getListModDateAsync(string listXml) {
            EutctService.getListModDate inValue = new EutctService.getListModDate();
            inValue.listXml = listXml;
            return ((EutctService.EutctPortType)(this)).getListModDateAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<EutctService.getMRLProvisionResponse> EutctService.EutctPortType.getMRLProvisionAsync(EutctService.getMRLProvision request) {
            return base.Channel.getMRLProvisionAsync(request);
        }
        
        public System.Threading.Tasks.Task<EutctService.getMRLProvisionResponse> getMRLProvisionAsync() {
            EutctService.getMRLProvision inValue = new EutctService.getMRLProvision();
            return ((EutctService.EutctPortType)(this)).getMRLProvisionAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<EutctService.getManufacturerControlTestsResponse> EutctService.EutctPortType.getManufacturerControlTestsAsync(EutctService.getManufacturerControlTests request) {
            return base.Channel.getManufacturerControlTestsAsync(request);
        }
        
        public System.Threading.Tasks.Task<EutctService.getManufacturerControlTestsResponse> getManufacturerControlTestsAsync() {
            EutctService.getManufacturerControlTests inValue = new EutctService.getManufacturerControlTests();
            return ((EutctService.EutctPortType)(this)).getManufacturerControlTestsAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<EutctService.getTissueMRLResponse> EutctService.EutctPortType.getTissueMRLAsync(EutctService.getTissueMRL request) {
            return base.Channel.getTissueMRLAsync(request);
        }
        
        public System.Threading.Tasks.Task<EutctService.getTissueMRLResponse> getTissueMRLAsync() {
            EutctService.getTissueMRL inValue = new EutctService.getTissueMRL();
            return ((EutctService.EutctPortType)(this)).getTissueMRLAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<EutctService.getMRLSpeciesResponse> EutctService.EutctPortType.getMRLSpeciesAsync(EutctService.getMRLSpecies request) {
            return base.Channel.getMRLSpeciesAsync(request);
        }
        
        public System.Threading.Tasks.Task<EutctService.getMRLSpeciesResponse> getMRLSpeciesAsync(string type) {
            EutctService.getMRLSpecies inValue = new EutctService.getMRLSpecies();
            inValue.type = type;
            return ((EutctService.EutctPortType)(this)).getMRLSpeciesAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<EutctService.getStrengthOperatorsResponse> EutctService.EutctPortType.getStrengthOperatorsAsync(EutctService.getStrengthOperators request) {
            return base.Channel.getStrengthOperatorsAsync(request);
        }
        
        public System.Threading.Tasks.Task<EutctService.getStrengthOperatorsResponse> getStrengthOperatorsAsync() {
            EutctService.getStrengthOperators inValue = new EutctService.getStrengthOperators();
            return ((EutctService.EutctPortType)(this)).getStrengthOperatorsAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<EutctService.searchSubstancesResponse> EutctService.EutctPortType.searchSubstancesAsync(EutctService.searchSubstances request) {
            return base.Channel.searchSubstancesAsync(request);
        }
        
        public System.Threading.Tasks.Task<EutctService.searchSubstancesResponse> searchSubstancesAsync(string searchText, string type) {
            EutctService.searchSubstances inValue = new EutctService.searchSubstances();
            inValue.searchText = searchText;
            inValue.type = type;
            return ((EutctService.EutctPortType)(this)).searchSubstancesAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<EutctService.getOMSOrganisationAlternativeNamesResponse> EutctService.EutctPortType.getOMSOrganisationAlternativeNamesAsync(EutctService.getOMSOrganisationAlternativeNames request) {
            return base.Channel.getOMSOrganisationAlternativeNamesAsync(request);
        }
        
        public System.Threading.Tasks.Task<EutctService.getOMSOrganisationAlternativeNamesResponse> getOMSOrganisationAlternativeNamesAsync(string orgId) {
            EutctService.getOMSOrganisationAlternativeNames inValue = new EutctService.getOMSOrganisationAlternativeNames();
            inValue.orgId = orgId;
            return ((EutctService.EutctPortType)(this)).getOMSOrganisationAlternativeNamesAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<EutctService.getManufacturerStepsResponse> EutctService.EutctPortType.getManufacturerStepsAsync(EutctService.getManufacturerSteps request) {
            return base.Channel.getManufacturerStepsAsync(request);
        }
        
        public System.Threading.Tasks.Task<EutctService.getManufacturerStepsResponse> getManufacturerStepsAsync() {
            EutctService.getManufacturerSteps inValue = new EutctService.getManufacturerSteps();
            return ((EutctService.EutctPortType)(this)).getManufacturerStepsAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<EutctService.getStrengthUnitsResponse> EutctService.EutctPortType.getStrengthUnitsAsync(EutctService.getStrengthUnits request) {
            return base.Channel.getStrengthUnitsAsync(request);
        }
        
        public System.Threading.Tasks.Task<EutctService.getStrengthUnitsResponse> getStrengthUnitsAsync() {
            EutctService.getStrengthUnits inValue = new EutctService.getStrengthUnits();
            return ((EutctService.EutctPortType)(this)).getStrengthUnitsAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<EutctService.getEuAndEftaCountriesExcludingUkNiResponse> EutctService.EutctPortType.getEuAndEftaCountriesExcludingUkNiAsync(EutctService.getEuAndEftaCountriesExcludingUkNi request) {
            return base.Channel.getEuAndEftaCountriesExcludingUkNiAsync(request);
        }
        
        public System.Threading.Tasks.Task<EutctService.getEuAndEftaCountriesExcludingUkNiResponse> getEuAndEftaCountriesExcludingUkNiAsync() {
            EutctService.getEuAndEftaCountriesExcludingUkNi inValue = new EutctService.getEuAndEftaCountriesExcludingUkNi();
            return ((EutctService.EutctPortType)(this)).getEuAndEftaCountriesExcludingUkNiAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<EutctService.getEEACountriesResponse> EutctService.EutctPortType.getEEACountriesAsync(EutctService.getEEACountries request) {
            return base.Channel.getEEACountriesAsync(request);
        }
        
        public System.Threading.Tasks.Task<EutctService.getEEACountriesResponse> getEEACountriesAsync() {
            EutctService.getEEACountries inValue = new EutctService.getEEACountries();
            return ((EutctService.EutctPortType)(this)).getEEACountriesAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<EutctService.getSubstanceTypeResponse> EutctService.EutctPortType.getSubstanceTypeAsync(EutctService.getSubstanceType request) {
            return base.Channel.getSubstanceTypeAsync(request);
        }
        
        public System.Threading.Tasks.Task<EutctService.getSubstanceTypeResponse> getSubstanceTypeAsync() {
            EutctService.getSubstanceType inValue = new EutctService.getSubstanceType();
            return ((EutctService.EutctPortType)(this)).getSubstanceTypeAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<EutctService.getClosuresResponse> EutctService.EutctPortType.getClosuresAsync(EutctService.getClosures request) {
            return base.Channel.getClosuresAsync(request);
        }
        
        public System.Threading.Tasks.Task<EutctService.getClosuresResponse> getClosuresAsync(string type) {
            EutctService.getClosures inValue = new EutctService.getClosures();
            inValue.type = type;
            return ((EutctService.EutctPortType)(this)).getClosuresAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<EutctService.getAdministrationDevicesResponse> EutctService.EutctPortType.getAdministrationDevicesAsync(EutctService.getAdministrationDevices request) {
            return base.Channel.getAdministrationDevicesAsync(request);
        }
        
        public System.Threading.Tasks.Task<EutctService.getAdministrationDevicesResponse> getAdministrationDevicesAsync(string type) {
            EutctService.getAdministrationDevices inValue = new EutctService.getAdministrationDevices();
            inValue.type = type;
            return ((EutctService.EutctPortType)(this)).getAdministrationDevicesAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<EutctService.searchOMSOrganisationResponse> EutctService.EutctPortType.searchOMSOrganisationAsync(EutctService.searchOMSOrganisation request) {
            return base.Channel.searchOMSOrganisationAsync(request);
        }
        
        public System.Threading.Tasks.Task<EutctService.searchOMSOrganisationResponse> searchOMSOrganisationAsync(string searchText, string countryIdentifier) {
            EutctService.searchOMSOrganisation inValue = new EutctService.searchOMSOrganisation();
            inValue.searchText = searchText;
            inValue.countryIdentifier = countryIdentifier;
            return ((EutctService.EutctPortType)(this)).searchOMSOrganisationAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<EutctService.getTargetSpeciesResponse> EutctService.EutctPortType.getTargetSpeciesAsync(EutctService.getTargetSpecies request) {
            return base.Channel.getTargetSpeciesAsync(request);
        }
        
        public System.Threading.Tasks.Task<EutctService.getTargetSpeciesResponse> getTargetSpeciesAsync(string[] application) {
            EutctService.getTargetSpecies inValue = new EutctService.getTargetSpecies();
            inValue.application = application;
            return ((EutctService.EutctPortType)(this)).getTargetSpeciesAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<EutctService.getEeaCountriesExcludingUkNiResponse> EutctService.EutctPortType.getEeaCountriesExcludingUkNiAsync(EutctService.getEeaCountriesExcludingUkNi request) {
            return base.Channel.getEeaCountriesExcludingUkNiAsync(request);
        }
        
        public System.Threading.Tasks.Task<EutctService.getEeaCountriesExcludingUkNiResponse> getEeaCountriesExcludingUkNiAsync() {
            EutctService.getEeaCountriesExcludingUkNi inValue = new EutctService.getEeaCountriesExcludingUkNi();
            return ((EutctService.EutctPortType)(this)).getEeaCountriesExcludingUkNiAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<EutctService.getVariationClassificationHumanResponse> EutctService.EutctPortType.getVariationClassificationHumanAsync(EutctService.getVariationClassificationHuman request) {
            return base.Channel.getVariationClassificationHumanAsync(request);
        }
        
        public System.Threading.Tasks.Task<EutctService.getVariationClassificationHumanResponse> getVariationClassificationHumanAsync() {
            EutctService.getVariationClassificationHuman inValue = new EutctService.getVariationClassificationHuman();
            return ((EutctService.EutctPortType)(this)).getVariationClassificationHumanAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<EutctService.getNonEEACountriesResponse> EutctService.EutctPortType.getNonEEACountriesAsync(EutctService.getNonEEACountries request) {
            return base.Channel.getNonEEACountriesAsync(request);
        }
        
        public System.Threading.Tasks.Task<EutctService.getNonEEACountriesResponse> getNonEEACountriesAsync() {
            EutctService.getNonEEACountries inValue = new EutctService.getNonEEACountries();
            return ((EutctService.EutctPortType)(this)).getNonEEACountriesAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<EutctService.getPharmaFormsResponse> EutctService.EutctPortType.getPharmaFormsAsync(EutctService.getPharmaForms request) {
            return base.Channel.getPharmaFormsAsync(request);
        }
        
        public System.Threading.Tasks.Task<EutctService.getPharmaFormsResponse> getPharmaFormsAsync(string type) {
            EutctService.getPharmaForms inValue = new EutctService.getPharmaForms();
            inValue.type = type;
            return ((EutctService.EutctPortType)(this)).getPharmaFormsAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<EutctService.getEdibleTissueResponse> EutctService.EutctPortType.getEdibleTissueAsync(EutctService.getEdibleTissue request) {
            return base.Channel.getEdibleTissueAsync(request);
        }
        
        public System.Threading.Tasks.Task<EutctService.getEdibleTissueResponse> getEdibleTissueAsync() {
            EutctService.getEdibleTissue inValue = new EutctService.getEdibleTissue();
            return ((EutctService.EutctPortType)(this)).getEdibleTissueAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<EutctService.searchOMSOrganisationByIdResponse> EutctService.EutctPortType.searchOMSOrganisationByIdAsync(EutctService.searchOMSOrganisationById request) {
            return base.Channel.searchOMSOrganisationByIdAsync(request);
        }
        
        public System.Threading.Tasks.Task<EutctService.searchOMSOrganisationByIdResponse> searchOMSOrganisationByIdAsync(string searchText) {
            EutctService.searchOMSOrganisationById inValue = new EutctService.searchOMSOrganisationById();
            inValue.searchText = searchText;
            return ((EutctService.EutctPortType)(this)).searchOMSOrganisationByIdAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<EutctService.getCountriesResponse> EutctService.EutctPortType.getCountriesAsync(EutctService.getCountries request) {
            return base.Channel.getCountriesAsync(request);
        }
        
        public System.Threading.Tasks.Task<EutctService.getCountriesResponse> getCountriesAsync() {
            EutctService.getCountries inValue = new EutctService.getCountries();
            return ((EutctService.EutctPortType)(this)).getCountriesAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<EutctService.getMaterialsResponse> EutctService.EutctPortType.getMaterialsAsync(EutctService.getMaterials request) {
            return base.Channel.getMaterialsAsync(request);
        }
        
        public System.Threading.Tasks.Task<EutctService.getMaterialsResponse> getMaterialsAsync(string type) {
            EutctService.getMaterials inValue = new EutctService.getMaterials();
            inValue.type = type;
            return ((EutctService.EutctPortType)(this)).getMaterialsAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<EutctService.searchRoutesOfAdministrationResponse> EutctService.EutctPortType.searchRoutesOfAdministrationAsync(EutctService.searchRoutesOfAdministration request) {
            return base.Channel.searchRoutesOfAdministrationAsync(request);
        }
        
        public System.Threading.Tasks.Task<EutctService.searchRoutesOfAdministrationResponse> searchRoutesOfAdministrationAsync(string searchText, string type) {
            EutctService.searchRoutesOfAdministration inValue = new EutctService.searchRoutesOfAdministration();
            inValue.searchText = searchText;
            inValue.type = type;
            return ((EutctService.EutctPortType)(this)).searchRoutesOfAdministrationAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<EutctService.getEuAndFreeTradeCountriesResponse> EutctService.EutctPortType.getEuAndFreeTradeCountriesAsync(EutctService.getEuAndFreeTradeCountries request) {
            return base.Channel.getEuAndFreeTradeCountriesAsync(request);
        }
        
        public System.Threading.Tasks.Task<EutctService.getEuAndFreeTradeCountriesResponse> getEuAndFreeTradeCountriesAsync() {
            EutctService.getEuAndFreeTradeCountries inValue = new EutctService.getEuAndFreeTradeCountries();
            return ((EutctService.EutctPortType)(this)).getEuAndFreeTradeCountriesAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<EutctService.getTypesOfChangesResponse> EutctService.EutctPortType.getTypesOfChangesAsync(EutctService.getTypesOfChanges request) {
            return base.Channel.getTypesOfChangesAsync(request);
        }
        
        public System.Threading.Tasks.Task<EutctService.getTypesOfChangesResponse> getTypesOfChangesAsync(string variationClassificationType) {
            EutctService.getTypesOfChanges inValue = new EutctService.getTypesOfChanges();
            inValue.variationClassificationType = variationClassificationType;
            return ((EutctService.EutctPortType)(this)).getTypesOfChangesAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<EutctService.searchOMSOrganisationHistoryResponse> EutctService.EutctPortType.searchOMSOrganisationHistoryAsync(EutctService.searchOMSOrganisationHistory request) {
            return base.Channel.searchOMSOrganisationHistoryAsync(request);
        }
        
        public System.Threading.Tasks.Task<EutctService.searchOMSOrganisationHistoryResponse> searchOMSOrganisationHistoryAsync(string searchText, string countryIdentifier) {
            EutctService.searchOMSOrganisationHistory inValue = new EutctService.searchOMSOrganisationHistory();
            inValue.searchText = searchText;
            inValue.countryIdentifier = countryIdentifier;
            return ((EutctService.EutctPortType)(this)).searchOMSOrganisationHistoryAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<EutctService.getPharmaceuticalFormsResponse> EutctService.EutctPortType.getPharmaceuticalFormsAsync(EutctService.getPharmaceuticalForms request) {
            return base.Channel.getPharmaceuticalFormsAsync(request);
        }
        
        public System.Threading.Tasks.Task<EutctService.getPharmaceuticalFormsResponse> getPharmaceuticalFormsAsync(string type, string status) {
            EutctService.getPharmaceuticalForms inValue = new EutctService.getPharmaceuticalForms();
            inValue.type = type;
            inValue.status = status;
            return ((EutctService.EutctPortType)(this)).getPharmaceuticalFormsAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<EutctService.getEeaCountriesAndUkGbResponse> EutctService.EutctPortType.getEeaCountriesAndUkGbAsync(EutctService.getEeaCountriesAndUkGb request) {
            return base.Channel.getEeaCountriesAndUkGbAsync(request);
        }
        
        public System.Threading.Tasks.Task<EutctService.getEeaCountriesAndUkGbResponse> getEeaCountriesAndUkGbAsync() {
            EutctService.getEeaCountriesAndUkGb inValue = new EutctService.getEeaCountriesAndUkGb();
            return ((EutctService.EutctPortType)(this)).getEeaCountriesAndUkGbAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<EutctService.getSpecialPrecautionForStorageResponse> EutctService.EutctPortType.getSpecialPrecautionForStorageAsync(EutctService.getSpecialPrecautionForStorage request) {
            return base.Channel.getSpecialPrecautionForStorageAsync(request);
        }
        
        public System.Threading.Tasks.Task<EutctService.getSpecialPrecautionForStorageResponse> getSpecialPrecautionForStorageAsync(string type) {
            EutctService.getSpecialPrecautionForStorage inValue = new EutctService.getSpecialPrecautionForStorage();
            inValue.type = type;
            return ((EutctService.EutctPortType)(this)).getSpecialPrecautionForStorageAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<EutctService.getContainersResponse> EutctService.EutctPortType.getContainersAsync(EutctService.getContainers request) {
            return base.Channel.getContainersAsync(request);
        }
        
        public System.Threading.Tasks.Task<EutctService.getContainersResponse> getContainersAsync(string type) {
            EutctService.getContainers inValue = new EutctService.getContainers();
            inValue.type = type;
            return ((EutctService.EutctPortType)(this)).getContainersAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<EutctService.getVersionResponse> EutctService.EutctPortType.getVersionAsync(EutctService.getVersion request) {
            return base.Channel.getVersionAsync(request);
        }
        
        public System.Threading.Tasks.Task<EutctService.getVersionResponse> getVersionAsync(string formType) {
            EutctService.getVersion inValue = new EutctService.getVersion();
            inValue.formType = formType;
            return ((EutctService.EutctPortType)(this)).getVersionAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<EutctService.searchOMSOrganisationHistoryByIdResponse> EutctService.EutctPortType.searchOMSOrganisationHistoryByIdAsync(EutctService.searchOMSOrganisationHistoryById request) {
            return base.Channel.searchOMSOrganisationHistoryByIdAsync(request);
        }
        
        public System.Threading.Tasks.Task<EutctService.searchOMSOrganisationHistoryByIdResponse> searchOMSOrganisationHistoryByIdAsync(string searchText) {
            EutctService.searchOMSOrganisationHistoryById inValue = new EutctService.searchOMSOrganisationHistoryById();
            inValue.searchText = searchText;
            return ((EutctService.EutctPortType)(this)).searchOMSOrganisationHistoryByIdAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<EutctService.searchOMSLocationByIdResponse> EutctService.EutctPortType.searchOMSLocationByIdAsync(EutctService.searchOMSLocationById request) {
            return base.Channel.searchOMSLocationByIdAsync(request);
        }
        
        public System.Threading.Tasks.Task<EutctService.searchOMSLocationByIdResponse> searchOMSLocationByIdAsync(string searchText) {
            EutctService.searchOMSLocationById inValue = new EutctService.searchOMSLocationById();
            inValue.searchText = searchText;
            return ((EutctService.EutctPortType)(this)).searchOMSLocationByIdAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<EutctService.getFormVersionResponse> EutctService.EutctPortType.getFormVersionAsync(EutctService.getFormVersion request) {
            return base.Channel.getFormVersionAsync(request);
        }
        
        public System.Threading.Tasks.Task<EutctService.getFormVersionResponse> getFormVersionAsync(string formType) {
            EutctService.getFormVersion inValue = new EutctService.getFormVersion();
            inValue.formType = formType;
            return ((EutctService.EutctPortType)(this)).getFormVersionAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<EutctService.searchOMSLocationHistoryByIdResponse> EutctService.EutctPortType.searchOMSLocationHistoryByIdAsync(EutctService.searchOMSLocationHistoryById request) {
            return base.Channel.searchOMSLocationHistoryByIdAsync(request);
        }
        
        public System.Threading.Tasks.Task<EutctService.searchOMSLocationHistoryByIdResponse> searchOMSLocationHistoryByIdAsync(string searchText) {
            EutctService.searchOMSLocationHistoryById inValue = new EutctService.searchOMSLocationHistoryById();
            inValue.searchText = searchText;
            return ((EutctService.EutctPortType)(this)).searchOMSLocationHistoryByIdAsync(inValue);
        }
        
        public virtual System.Threading.Tasks.Task OpenAsync() {
            return System.Threading.Tasks.Task.Factory.FromAsync(((System.ServiceModel.ICommunicationObject)(this)).BeginOpen(null, null), new System.Action<System.IAsyncResult>(((System.ServiceModel.ICommunicationObject)(this)).EndOpen));
        }

        private static System.ServiceModel.Channels.Binding GetBindingForEndpoint(EndpointConfiguration endpointConfiguration) {
            if ((endpointConfiguration == EndpointConfiguration.EutctPortTypePort)) {
                System.ServiceModel.BasicHttpBinding result = new System.ServiceModel.BasicHttpBinding();
                result.MaxBufferSize = int.MaxValue;
                result.ReaderQuotas = System.Xml.XmlDictionaryReaderQuotas.Max;
                result.MaxReceivedMessageSize = 2147483647;
                result.AllowCookies = true;
                return result;
            }
            throw new System.InvalidOperationException(string.Format("Could not find endpoint with name \'{0}\'.", endpointConfiguration));
        }
        
        private static System.ServiceModel.EndpointAddress GetEndpointAddress(EndpointConfiguration endpointConfiguration) {
            if ((endpointConfiguration == EndpointConfiguration.EutctPortTypePort)) {
                return new System.ServiceModel.EndpointAddress("http://eaf.ema.europa.eu/eaf/services/EutctService");
            }
            throw new System.InvalidOperationException(string.Format("Could not find endpoint with name \'{0}\'.", endpointConfiguration));
        }
        
        private static System.ServiceModel.Channels.Binding GetDefaultBinding() {
            return EutctPortTypeClient.GetBindingForEndpoint(EndpointConfiguration.EutctPortTypePort);
        }
        
        private static System.ServiceModel.EndpointAddress GetDefaultEndpointAddress() {
            return EutctPortTypeClient.GetEndpointAddress(EndpointConfiguration.EutctPortTypePort);
        }
        
        public enum EndpointConfiguration {
            
            EutctPortTypePort,
        }
    }
}
