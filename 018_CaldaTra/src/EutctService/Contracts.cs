// Message contracts and the service contract that the svcutil output in Reference.cs refers to.
namespace EutctService {

    /// <summary>
    /// Namespace fixes the XML namespace in which the contract's operations and messages are
    /// addressed, and ConfigurationName is the contract name a client endpoint in configuration
    /// must give to bind to this interface.
    /// </summary>
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://services.eaf.ema.europa.eu/", ConfigurationName="EutctService.EutctPortType")]
    public interface EutctPortType {
        /// <summary>
        /// Each operation takes one message contract object and returns a Task that completes with
        /// the matching response message. An empty Action sends an empty SOAP action, and
        /// ReplyAction "*" lets the client accept a reply whatever its action. A SOAP fault from
        /// the service surfaces as an exception when the Task is awaited.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        System.Threading.Tasks.Task<EutctService.getManufacturerFunctionsResponse> getManufacturerFunctionsAsync(EutctService.getManufacturerFunctions request);
        /// <summary>
        /// The request carries searchText and then type, ordered by the Order values on its fields.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        System.Threading.Tasks.Task<EutctService.searchATCcodeResponse> searchATCcodeAsync(EutctService.searchATCcode request);
        /// <summary>
        /// The single input is listXml, one string carried as escaped text rather than as nested
        /// XML elements.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        System.Threading.Tasks.Task<EutctService.getListModDateResponse> getListModDateAsync(EutctService.getListModDate request);
        /// <summary>
        /// Takes no input: the request class has no body members, so only its empty wrapper element
        /// is sent.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        System.Threading.Tasks.Task<EutctService.getMRLProvisionResponse> getMRLProvisionAsync(EutctService.getMRLProvision request);
        /// <summary>
        /// Another call with an empty request; the whole answer is the one string in the response.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        System.Threading.Tasks.Task<EutctService.getManufacturerControlTestsResponse> getManufacturerControlTestsAsync(EutctService.getManufacturerControlTests request);
        /// <summary>
        /// Takes no inputs, but the caller still passes an instance of the empty request class,
        /// which supplies the wrapper element name.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        System.Threading.Tasks.Task<EutctService.getTissueMRLResponse> getTissueMRLAsync(EutctService.getTissueMRL request);
        /// <summary>
        /// Sends one type string as the only body element.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        System.Threading.Tasks.Task<EutctService.getMRLSpeciesResponse> getMRLSpeciesAsync(EutctService.getMRLSpecies request);
        /// <summary>
        /// Takes no inputs; the response string is handed back unparsed.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        System.Threading.Tasks.Task<EutctService.getStrengthOperatorsResponse> getStrengthOperatorsAsync(EutctService.getStrengthOperators request);
        /// <summary>
        /// Same request layout as searchATCcode: searchText first, type second.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        System.Threading.Tasks.Task<EutctService.searchSubstancesResponse> searchSubstancesAsync(EutctService.searchSubstances request);
        /// <summary>
        /// Sends one orgId string as its only body element.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        System.Threading.Tasks.Task<EutctService.getOMSOrganisationAlternativeNamesResponse> getOMSOrganisationAlternativeNamesAsync(EutctService.getOMSOrganisationAlternativeNames request);
        /// <summary>
        /// Takes no inputs; the awaited result is the response object, whose return field holds the
        /// answer.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        System.Threading.Tasks.Task<EutctService.getManufacturerStepsResponse> getManufacturerStepsAsync(EutctService.getManufacturerSteps request);
        /// <summary>
        /// Parameterless lookup; since the request holds no state, a fresh new getStrengthUnits()
        /// serves for each call.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        System.Threading.Tasks.Task<EutctService.getStrengthUnitsResponse> getStrengthUnitsAsync(EutctService.getStrengthUnits request);
        /// <summary>
        /// Parameterless. This, getEeaCountriesExcludingUkNi, getEEACountries, getNonEEACountries,
        /// getCountries, getEuAndFreeTradeCountries and getEeaCountriesAndUkGb are separate
        /// operations, each with its own wrapper name and no inputs.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        System.Threading.Tasks.Task<EutctService.getEuAndEftaCountriesExcludingUkNiResponse> getEuAndEftaCountriesExcludingUkNiAsync(EutctService.getEuAndEftaCountriesExcludingUkNi request);
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        System.Threading.Tasks.Task<EutctService.getEEACountriesResponse> getEEACountriesAsync(EutctService.getEEACountries request);
        /// <summary>
        /// Parameterless lookup that returns one string.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        System.Threading.Tasks.Task<EutctService.getSubstanceTypeResponse> getSubstanceTypeAsync(EutctService.getSubstanceType request);
        /// <summary>
        /// Sends one type string; getAdministrationDevices, getMaterials,
        /// getSpecialPrecautionForStorage and getContainers use the same single-field layout.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        System.Threading.Tasks.Task<EutctService.getClosuresResponse> getClosuresAsync(EutctService.getClosures request);
        /// <summary>
        /// Sends one type string, laid out like getClosures.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        System.Threading.Tasks.Task<EutctService.getAdministrationDevicesResponse> getAdministrationDevicesAsync(EutctService.getAdministrationDevices request);
        /// <summary>
        /// Sends searchText and then countryIdentifier; searchOMSOrganisationHistory uses the same
        /// pair.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        System.Threading.Tasks.Task<EutctService.searchOMSOrganisationResponse> searchOMSOrganisationAsync(EutctService.searchOMSOrganisation request);
        /// <summary>
        /// The one operation here whose request holds an array: application is a string array sent
        /// as repeated elements.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        System.Threading.Tasks.Task<EutctService.getTargetSpeciesResponse> getTargetSpeciesAsync(EutctService.getTargetSpecies request);
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        System.Threading.Tasks.Task<EutctService.getEeaCountriesExcludingUkNiResponse> getEeaCountriesExcludingUkNiAsync(EutctService.getEeaCountriesExcludingUkNi request);
        /// <summary>
        /// Parameterless; getTypesOfChanges, further down, is the operation that takes a
        /// variationClassificationType.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        System.Threading.Tasks.Task<EutctService.getVariationClassificationHumanResponse> getVariationClassificationHumanAsync(EutctService.getVariationClassificationHuman request);
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        System.Threading.Tasks.Task<EutctService.getNonEEACountriesResponse> getNonEEACountriesAsync(EutctService.getNonEEACountries request);
        /// <summary>
        /// getPharmaForms sends only type, while getPharmaceuticalForms, further down, sends both
        /// type and status.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        System.Threading.Tasks.Task<EutctService.getPharmaFormsResponse> getPharmaFormsAsync(EutctService.getPharmaForms request);
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        System.Threading.Tasks.Task<EutctService.getEdibleTissueResponse> getEdibleTissueAsync(EutctService.getEdibleTissue request);
        /// <summary>
        /// Takes searchText alone, unlike searchOMSOrganisation, which adds countryIdentifier.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        System.Threading.Tasks.Task<EutctService.searchOMSOrganisationByIdResponse> searchOMSOrganisationByIdAsync(EutctService.searchOMSOrganisationById request);
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        System.Threading.Tasks.Task<EutctService.getCountriesResponse> getCountriesAsync(EutctService.getCountries request);
        /// <summary>
        /// Sends a single type string, laid out like getClosures.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        System.Threading.Tasks.Task<EutctService.getMaterialsResponse> getMaterialsAsync(EutctService.getMaterials request);
        /// <summary>
        /// Sends searchText and then type, the same two-field layout as searchSubstances.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        System.Threading.Tasks.Task<EutctService.searchRoutesOfAdministrationResponse> searchRoutesOfAdministrationAsync(EutctService.searchRoutesOfAdministration request);
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        System.Threading.Tasks.Task<EutctService.getEuAndFreeTradeCountriesResponse> getEuAndFreeTradeCountriesAsync(EutctService.getEuAndFreeTradeCountries request);
        /// <summary>
        /// Sends variationClassificationType as its only field.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        System.Threading.Tasks.Task<EutctService.getTypesOfChangesResponse> getTypesOfChangesAsync(EutctService.getTypesOfChanges request);
        /// <summary>
        /// Sends searchText and then countryIdentifier, as searchOMSOrganisation does.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        System.Threading.Tasks.Task<EutctService.searchOMSOrganisationHistoryResponse> searchOMSOrganisationHistoryAsync(EutctService.searchOMSOrganisationHistory request);
        /// <summary>
        /// Sends type and then status.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        System.Threading.Tasks.Task<EutctService.getPharmaceuticalFormsResponse> getPharmaceuticalFormsAsync(EutctService.getPharmaceuticalForms request);
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        System.Threading.Tasks.Task<EutctService.getEeaCountriesAndUkGbResponse> getEeaCountriesAndUkGbAsync(EutctService.getEeaCountriesAndUkGb request);
        /// <summary>
        /// Sends one type string.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        System.Threading.Tasks.Task<EutctService.getSpecialPrecautionForStorageResponse> getSpecialPrecautionForStorageAsync(EutctService.getSpecialPrecautionForStorage request);
        /// <summary>
        /// Sends one type string, like getMaterials.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        System.Threading.Tasks.Task<EutctService.getContainersResponse> getContainersAsync(EutctService.getContainers request);
        /// <summary>
        /// getVersion and getFormVersion each send a single formType string, with the same request
        /// layout but distinct wrapper names.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        System.Threading.Tasks.Task<EutctService.getVersionResponse> getVersionAsync(EutctService.getVersion request);
        /// <summary>
        /// Sends searchText alone, like searchOMSOrganisationById.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        System.Threading.Tasks.Task<EutctService.searchOMSOrganisationHistoryByIdResponse> searchOMSOrganisationHistoryByIdAsync(EutctService.searchOMSOrganisationHistoryById request);
        /// <summary>
        /// Sends searchText alone.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        System.Threading.Tasks.Task<EutctService.searchOMSLocationByIdResponse> searchOMSLocationByIdAsync(EutctService.searchOMSLocationById request);
        /// <summary>
        /// Sends formType alone, laid out like getVersion.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        System.Threading.Tasks.Task<EutctService.getFormVersionResponse> getFormVersionAsync(EutctService.getFormVersion request);
        /// <summary>
        /// Sends searchText as the single body element of searchOMSLocationHistoryById.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        System.Threading.Tasks.Task<EutctService.searchOMSLocationHistoryByIdResponse> searchOMSLocationHistoryByIdAsync(EutctService.searchOMSLocationHistoryById request);
    }

    /// <summary>
    /// IsWrapped true puts the body inside one element named by WrapperName in WrapperNamespace;
    /// with no members, that element is sent empty.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(WrapperName="getManufacturerFunctions", WrapperNamespace="http://services.eaf.ema.europa.eu/", IsWrapped=true)]
    public class getManufacturerFunctions {
    }

    /// <summary>
    /// Response wrappers are named after the operation with Response appended; a reply whose body
    /// element has another name does not match this contract.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(WrapperName="getManufacturerFunctionsResponse", WrapperNamespace="http://services.eaf.ema.europa.eu/", IsWrapped=true)]
    public class getManufacturerFunctionsResponse {
        /// <summary>
        /// The @ escapes the C# keyword, so the field maps to an element named return, and Order 0
        /// makes it the first and only member. Under XmlSerializer, the Unqualified form writes the
        /// element without a namespace, although its wrapper has one.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://services.eaf.ema.europa.eu/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string @return;
    }

    /// <summary>
    /// Two-field request: searchText and type, both plain strings.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(WrapperName="searchATCcode", WrapperNamespace="http://services.eaf.ema.europa.eu/", IsWrapped=true)]
    public class searchATCcode {
        /// <summary>
        /// Order 0 puts searchText first inside the wrapper.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://services.eaf.ema.europa.eu/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string searchText;
        /// <summary>
        /// Order 1 puts type second; element order follows Order, not where the field sits in the
        /// class.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://services.eaf.ema.europa.eu/", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string type;
    }

    /// <summary>
    /// Reply of searchATCcode: one string, returned as received for the caller to interpret.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(WrapperName="searchATCcodeResponse", WrapperNamespace="http://services.eaf.ema.europa.eu/", IsWrapped=true)]
    public class searchATCcodeResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://services.eaf.ema.europa.eu/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string @return;
    }

    /// <summary>
    /// Single-field request.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(WrapperName="getListModDate", WrapperNamespace="http://services.eaf.ema.europa.eu/", IsWrapped=true)]
    public class getListModDate {
        /// <summary>
        /// Any XML placed in listXml is escaped as character data in the message, so markup such as
        /// &lt; travels as &amp;lt; and arrives as text.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://services.eaf.ema.europa.eu/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string listXml;
    }

    /// <summary>
    /// The reply is typed as a string, so any parsing falls to the caller.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(WrapperName="getListModDateResponse", WrapperNamespace="http://services.eaf.ema.europa.eu/", IsWrapped=true)]
    public class getListModDateResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://services.eaf.ema.europa.eu/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string @return;
    }

    /// <summary>
    /// Empty request: the serializer reads public fields and this class has none, so only the
    /// wrapper element is written.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(WrapperName="getMRLProvision", WrapperNamespace="http://services.eaf.ema.europa.eu/", IsWrapped=true)]
    public class getMRLProvision {
    }

    /// <summary>
    /// Reply for getMRLProvision; the Task from the interface completes with an instance of this
    /// class.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(WrapperName="getMRLProvisionResponse", WrapperNamespace="http://services.eaf.ema.europa.eu/", IsWrapped=true)]
    public class getMRLProvisionResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://services.eaf.ema.europa.eu/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string @return;
    }

    /// <summary>
    /// Empty request that relies on the implicit parameterless constructor the serializer needs.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(WrapperName="getManufacturerControlTests", WrapperNamespace="http://services.eaf.ema.europa.eu/", IsWrapped=true)]
    public class getManufacturerControlTests {
    }

    /// <summary>
    /// The proxy builds this object from the reply through its implicit parameterless constructor.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(WrapperName="getManufacturerControlTestsResponse", WrapperNamespace="http://services.eaf.ema.europa.eu/", IsWrapped=true)]
    public class getManufacturerControlTestsResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://services.eaf.ema.europa.eu/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string @return;
    }

    /// <summary>
    /// Empty request; the response class below holds the only data of this exchange.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(WrapperName="getTissueMRL", WrapperNamespace="http://services.eaf.ema.europa.eu/", IsWrapped=true)]
    public class getTissueMRL {
    }

    /// <summary>
    /// Holds the getTissueMRL answer in its return field.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(WrapperName="getTissueMRLResponse", WrapperNamespace="http://services.eaf.ema.europa.eu/", IsWrapped=true)]
    public class getTissueMRLResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://services.eaf.ema.europa.eu/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string @return;
    }

    /// <summary>
    /// Single-field request with type at Order 0.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(WrapperName="getMRLSpecies", WrapperNamespace="http://services.eaf.ema.europa.eu/", IsWrapped=true)]
    public class getMRLSpecies {
        /// <summary>
        /// The type string is copied into the message as escaped text.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://services.eaf.ema.europa.eu/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string type;
    }

    /// <summary>
    /// Reply wrapper for getMRLSpecies; the answer is one string, whatever type was sent.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(WrapperName="getMRLSpeciesResponse", WrapperNamespace="http://services.eaf.ema.europa.eu/", IsWrapped=true)]
    public class getMRLSpeciesResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://services.eaf.ema.europa.eu/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string @return;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="getStrengthOperators", WrapperNamespace="http://services.eaf.ema.europa.eu/", IsWrapped=true)]
    public class getStrengthOperators {
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="getStrengthOperatorsResponse", WrapperNamespace="http://services.eaf.ema.europa.eu/", IsWrapped=true)]
    public class getStrengthOperatorsResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://services.eaf.ema.europa.eu/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string @return;
    }

    /// <summary>
    /// Same two-field layout as searchATCcode, under its own wrapper name.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(WrapperName="searchSubstances", WrapperNamespace="http://services.eaf.ema.europa.eu/", IsWrapped=true)]
    public class searchSubstances {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://services.eaf.ema.europa.eu/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string searchText;
        /// <summary>
        /// type follows searchText because of its Order of 1.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://services.eaf.ema.europa.eu/", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string type;
    }

    /// <summary>
    /// Reply for searchSubstances; no result shape beyond a single string is declared.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(WrapperName="searchSubstancesResponse", WrapperNamespace="http://services.eaf.ema.europa.eu/", IsWrapped=true)]
    public class searchSubstancesResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://services.eaf.ema.europa.eu/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string @return;
    }

    /// <summary>
    /// Single-field request keyed by orgId.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(WrapperName="getOMSOrganisationAlternativeNames", WrapperNamespace="http://services.eaf.ema.europa.eu/", IsWrapped=true)]
    public class getOMSOrganisationAlternativeNames {
        /// <summary>
        /// orgId is typed as a string, so numeric-looking values travel as text, unchanged.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://services.eaf.ema.europa.eu/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string orgId;
    }

    /// <summary>
    /// The reply wraps one string, whatever orgId was sent.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(WrapperName="getOMSOrganisationAlternativeNamesResponse", WrapperNamespace="http://services.eaf.ema.europa.eu/", IsWrapped=true)]
    public class getOMSOrganisationAlternativeNamesResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://services.eaf.ema.europa.eu/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string @return;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="getManufacturerSteps", WrapperNamespace="http://services.eaf.ema.europa.eu/", IsWrapped=true)]
    public class getManufacturerSteps {
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="getManufacturerStepsResponse", WrapperNamespace="http://services.eaf.ema.europa.eu/", IsWrapped=true)]
    public class getManufacturerStepsResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://services.eaf.ema.europa.eu/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string @return;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="getStrengthUnits", WrapperNamespace="http://services.eaf.ema.europa.eu/", IsWrapped=true)]
    public class getStrengthUnits {
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="getStrengthUnitsResponse", WrapperNamespace="http://services.eaf.ema.europa.eu/", IsWrapped=true)]
    public class getStrengthUnitsResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://services.eaf.ema.europa.eu/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string @return;
    }

    /// <summary>
    /// Empty request whose wrapper name differs from those of getEeaCountriesExcludingUkNi and the
    /// other country lookups.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(WrapperName="getEuAndEftaCountriesExcludingUkNi", WrapperNamespace="http://services.eaf.ema.europa.eu/", IsWrapped=true)]
    public class getEuAndEftaCountriesExcludingUkNi {
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="getEuAndEftaCountriesExcludingUkNiResponse", WrapperNamespace="http://services.eaf.ema.europa.eu/", IsWrapped=true)]
    public class getEuAndEftaCountriesExcludingUkNiResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://services.eaf.ema.europa.eu/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string @return;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="getEEACountries", WrapperNamespace="http://services.eaf.ema.europa.eu/", IsWrapped=true)]
    public class getEEACountries {
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="getEEACountriesResponse", WrapperNamespace="http://services.eaf.ema.europa.eu/", IsWrapped=true)]
    public class getEEACountriesResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://services.eaf.ema.europa.eu/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string @return;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="getSubstanceType", WrapperNamespace="http://services.eaf.ema.europa.eu/", IsWrapped=true)]
    public class getSubstanceType {
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="getSubstanceTypeResponse", WrapperNamespace="http://services.eaf.ema.europa.eu/", IsWrapped=true)]
    public class getSubstanceTypeResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://services.eaf.ema.europa.eu/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string @return;
    }

    /// <summary>
    /// getClosures request: one type field at Order 0.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(WrapperName="getClosures", WrapperNamespace="http://services.eaf.ema.europa.eu/", IsWrapped=true)]
    public class getClosures {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://services.eaf.ema.europa.eu/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string type;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="getClosuresResponse", WrapperNamespace="http://services.eaf.ema.europa.eu/", IsWrapped=true)]
    public class getClosuresResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://services.eaf.ema.europa.eu/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string @return;
    }

    /// <summary>
    /// Same one-field layout as getClosures, under its own wrapper.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(WrapperName="getAdministrationDevices", WrapperNamespace="http://services.eaf.ema.europa.eu/", IsWrapped=true)]
    public class getAdministrationDevices {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://services.eaf.ema.europa.eu/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string type;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="getAdministrationDevicesResponse", WrapperNamespace="http://services.eaf.ema.europa.eu/", IsWrapped=true)]
    public class getAdministrationDevicesResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://services.eaf.ema.europa.eu/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string @return;
    }

    /// <summary>
    /// Two-field request: searchText and then countryIdentifier.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(WrapperName="searchOMSOrganisation", WrapperNamespace="http://services.eaf.ema.europa.eu/", IsWrapped=true)]
    public class searchOMSOrganisation {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://services.eaf.ema.europa.eu/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string searchText;
        /// <summary>
        /// countryIdentifier comes second through Order 1; searchOMSOrganisationHistory repeats
        /// this layout.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://services.eaf.ema.europa.eu/", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string countryIdentifier;
    }

    /// <summary>
    /// Reply for searchOMSOrganisation: a single string.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(WrapperName="searchOMSOrganisationResponse", WrapperNamespace="http://services.eaf.ema.europa.eu/", IsWrapped=true)]
    public class searchOMSOrganisationResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://services.eaf.ema.europa.eu/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string @return;
    }

    /// <summary>
    /// The one request here with an array field.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(WrapperName="getTargetSpecies", WrapperNamespace="http://services.eaf.ema.europa.eu/", IsWrapped=true)]
    public class getTargetSpecies {
        /// <summary>
        /// Under XmlSerializer, an array marked with XmlElement becomes one application element per
        /// item, with no enclosing list element: two items give two sibling application elements,
        /// and an empty array gives none.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://services.eaf.ema.europa.eu/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string[] application;
    }

    /// <summary>
    /// The reply to getTargetSpecies is a single string, not an array, despite the array input.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(WrapperName="getTargetSpeciesResponse", WrapperNamespace="http://services.eaf.ema.europa.eu/", IsWrapped=true)]
    public class getTargetSpeciesResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://services.eaf.ema.europa.eu/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string @return;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="getEeaCountriesExcludingUkNi", WrapperNamespace="http://services.eaf.ema.europa.eu/", IsWrapped=true)]
    public class getEeaCountriesExcludingUkNi {
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="getEeaCountriesExcludingUkNiResponse", WrapperNamespace="http://services.eaf.ema.europa.eu/", IsWrapped=true)]
    public class getEeaCountriesExcludingUkNiResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://services.eaf.ema.europa.eu/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string @return;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="getVariationClassificationHuman", WrapperNamespace="http://services.eaf.ema.europa.eu/", IsWrapped=true)]
    public class getVariationClassificationHuman {
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="getVariationClassificationHumanResponse", WrapperNamespace="http://services.eaf.ema.europa.eu/", IsWrapped=true)]
    public class getVariationClassificationHumanResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://services.eaf.ema.europa.eu/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string @return;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="getNonEEACountries", WrapperNamespace="http://services.eaf.ema.europa.eu/", IsWrapped=true)]
    public class getNonEEACountries {
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="getNonEEACountriesResponse", WrapperNamespace="http://services.eaf.ema.europa.eu/", IsWrapped=true)]
    public class getNonEEACountriesResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://services.eaf.ema.europa.eu/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string @return;
    }

    /// <summary>
    /// getPharmaForms sends one type field; getPharmaceuticalForms, below, adds status.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(WrapperName="getPharmaForms", WrapperNamespace="http://services.eaf.ema.europa.eu/", IsWrapped=true)]
    public class getPharmaForms {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://services.eaf.ema.europa.eu/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string type;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="getPharmaFormsResponse", WrapperNamespace="http://services.eaf.ema.europa.eu/", IsWrapped=true)]
    public class getPharmaFormsResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://services.eaf.ema.europa.eu/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string @return;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="getEdibleTissue", WrapperNamespace="http://services.eaf.ema.europa.eu/", IsWrapped=true)]
    public class getEdibleTissue {
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="getEdibleTissueResponse", WrapperNamespace="http://services.eaf.ema.europa.eu/", IsWrapped=true)]
    public class getEdibleTissueResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://services.eaf.ema.europa.eu/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string @return;
    }

    /// <summary>
    /// Single-field request: searchText only, unlike searchOMSOrganisation.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(WrapperName="searchOMSOrganisationById", WrapperNamespace="http://services.eaf.ema.europa.eu/", IsWrapped=true)]
    public class searchOMSOrganisationById {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://services.eaf.ema.europa.eu/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string searchText;
    }

    /// <summary>
    /// Reply of searchOMSOrganisationById, shaped like that of searchOMSOrganisation.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(WrapperName="searchOMSOrganisationByIdResponse", WrapperNamespace="http://services.eaf.ema.europa.eu/", IsWrapped=true)]
    public class searchOMSOrganisationByIdResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://services.eaf.ema.europa.eu/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string @return;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="getCountries", WrapperNamespace="http://services.eaf.ema.europa.eu/", IsWrapped=true)]
    public class getCountries {
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="getCountriesResponse", WrapperNamespace="http://services.eaf.ema.europa.eu/", IsWrapped=true)]
    public class getCountriesResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://services.eaf.ema.europa.eu/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string @return;
    }

    /// <summary>
    /// One type field, as in getClosures and getContainers.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(WrapperName="getMaterials", WrapperNamespace="http://services.eaf.ema.europa.eu/", IsWrapped=true)]
    public class getMaterials {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://services.eaf.ema.europa.eu/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string type;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="getMaterialsResponse", WrapperNamespace="http://services.eaf.ema.europa.eu/", IsWrapped=true)]
    public class getMaterialsResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://services.eaf.ema.europa.eu/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string @return;
    }

    /// <summary>
    /// Two-field request: searchText and then type.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(WrapperName="searchRoutesOfAdministration", WrapperNamespace="http://services.eaf.ema.europa.eu/", IsWrapped=true)]
    public class searchRoutesOfAdministration {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://services.eaf.ema.europa.eu/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string searchText;
        /// <summary>
        /// type at Order 1 follows searchText in the body.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://services.eaf.ema.europa.eu/", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string type;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="searchRoutesOfAdministrationResponse", WrapperNamespace="http://services.eaf.ema.europa.eu/", IsWrapped=true)]
    public class searchRoutesOfAdministrationResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://services.eaf.ema.europa.eu/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string @return;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="getEuAndFreeTradeCountries", WrapperNamespace="http://services.eaf.ema.europa.eu/", IsWrapped=true)]
    public class getEuAndFreeTradeCountries {
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="getEuAndFreeTradeCountriesResponse", WrapperNamespace="http://services.eaf.ema.europa.eu/", IsWrapped=true)]
    public class getEuAndFreeTradeCountriesResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://services.eaf.ema.europa.eu/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string @return;
    }

    /// <summary>
    /// One field, variationClassificationType, at Order 0.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(WrapperName="getTypesOfChanges", WrapperNamespace="http://services.eaf.ema.europa.eu/", IsWrapped=true)]
    public class getTypesOfChanges {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://services.eaf.ema.europa.eu/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string variationClassificationType;
    }

    /// <summary>
    /// Reply for getTypesOfChanges: one string in return.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(WrapperName="getTypesOfChangesResponse", WrapperNamespace="http://services.eaf.ema.europa.eu/", IsWrapped=true)]
    public class getTypesOfChangesResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://services.eaf.ema.europa.eu/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string @return;
    }

    /// <summary>
    /// Same searchText and countryIdentifier layout as searchOMSOrganisation, under another
    /// wrapper.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(WrapperName="searchOMSOrganisationHistory", WrapperNamespace="http://services.eaf.ema.europa.eu/", IsWrapped=true)]
    public class searchOMSOrganisationHistory {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://services.eaf.ema.europa.eu/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string searchText;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://services.eaf.ema.europa.eu/", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string countryIdentifier;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="searchOMSOrganisationHistoryResponse", WrapperNamespace="http://services.eaf.ema.europa.eu/", IsWrapped=true)]
    public class searchOMSOrganisationHistoryResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://services.eaf.ema.europa.eu/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string @return;
    }

    /// <summary>
    /// Two-field request whose second member is status rather than searchText.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(WrapperName="getPharmaceuticalForms", WrapperNamespace="http://services.eaf.ema.europa.eu/", IsWrapped=true)]
    public class getPharmaceuticalForms {
        /// <summary>
        /// type at Order 0 comes first.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://services.eaf.ema.europa.eu/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string type;
        /// <summary>
        /// status at Order 1 follows type.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://services.eaf.ema.europa.eu/", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string status;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="getPharmaceuticalFormsResponse", WrapperNamespace="http://services.eaf.ema.europa.eu/", IsWrapped=true)]
    public class getPharmaceuticalFormsResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://services.eaf.ema.europa.eu/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string @return;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="getEeaCountriesAndUkGb", WrapperNamespace="http://services.eaf.ema.europa.eu/", IsWrapped=true)]
    public class getEeaCountriesAndUkGb {
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="getEeaCountriesAndUkGbResponse", WrapperNamespace="http://services.eaf.ema.europa.eu/", IsWrapped=true)]
    public class getEeaCountriesAndUkGbResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://services.eaf.ema.europa.eu/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string @return;
    }

    /// <summary>
    /// One type field.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(WrapperName="getSpecialPrecautionForStorage", WrapperNamespace="http://services.eaf.ema.europa.eu/", IsWrapped=true)]
    public class getSpecialPrecautionForStorage {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://services.eaf.ema.europa.eu/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string type;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="getSpecialPrecautionForStorageResponse", WrapperNamespace="http://services.eaf.ema.europa.eu/", IsWrapped=true)]
    public class getSpecialPrecautionForStorageResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://services.eaf.ema.europa.eu/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string @return;
    }

    /// <summary>
    /// One type field, laid out like getMaterials.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(WrapperName="getContainers", WrapperNamespace="http://services.eaf.ema.europa.eu/", IsWrapped=true)]
    public class getContainers {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://services.eaf.ema.europa.eu/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string type;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="getContainersResponse", WrapperNamespace="http://services.eaf.ema.europa.eu/", IsWrapped=true)]
    public class getContainersResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://services.eaf.ema.europa.eu/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string @return;
    }

    /// <summary>
    /// Single formType field; getFormVersion uses the same layout under another wrapper.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(WrapperName="getVersion", WrapperNamespace="http://services.eaf.ema.europa.eu/", IsWrapped=true)]
    public class getVersion {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://services.eaf.ema.europa.eu/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string formType;
    }

    /// <summary>
    /// The reply field is named return, like those of the other responses.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(WrapperName="getVersionResponse", WrapperNamespace="http://services.eaf.ema.europa.eu/", IsWrapped=true)]
    public class getVersionResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://services.eaf.ema.europa.eu/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string @return;
    }

    /// <summary>
    /// Single searchText field.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(WrapperName="searchOMSOrganisationHistoryById", WrapperNamespace="http://services.eaf.ema.europa.eu/", IsWrapped=true)]
    public class searchOMSOrganisationHistoryById {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://services.eaf.ema.europa.eu/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string searchText;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="searchOMSOrganisationHistoryByIdResponse", WrapperNamespace="http://services.eaf.ema.europa.eu/", IsWrapped=true)]
    public class searchOMSOrganisationHistoryByIdResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://services.eaf.ema.europa.eu/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string @return;
    }

    /// <summary>
    /// Single searchText field, with the same layout as searchOMSOrganisationById.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(WrapperName="searchOMSLocationById", WrapperNamespace="http://services.eaf.ema.europa.eu/", IsWrapped=true)]
    public class searchOMSLocationById {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://services.eaf.ema.europa.eu/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string searchText;
    }

    /// <summary>
    /// Reply for searchOMSLocationById: one string in return.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(WrapperName="searchOMSLocationByIdResponse", WrapperNamespace="http://services.eaf.ema.europa.eu/", IsWrapped=true)]
    public class searchOMSLocationByIdResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://services.eaf.ema.europa.eu/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string @return;
    }

    /// <summary>
    /// Single formType field.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(WrapperName="getFormVersion", WrapperNamespace="http://services.eaf.ema.europa.eu/", IsWrapped=true)]
    public class getFormVersion {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://services.eaf.ema.europa.eu/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string formType;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="getFormVersionResponse", WrapperNamespace="http://services.eaf.ema.europa.eu/", IsWrapped=true)]
    public class getFormVersionResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://services.eaf.ema.europa.eu/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string @return;
    }

    /// <summary>
    /// Request for searchOMSLocationHistoryById, with searchText as its only member.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(WrapperName="searchOMSLocationHistoryById", WrapperNamespace="http://services.eaf.ema.europa.eu/", IsWrapped=true)]
    public class searchOMSLocationHistoryById {
        /// <summary>
        /// searchText at Order 0 is the only body element.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://services.eaf.ema.europa.eu/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string searchText;
    }
}
