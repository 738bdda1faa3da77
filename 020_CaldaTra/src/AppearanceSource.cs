namespace CaldaTra {

    /// <summary>
    /// Metadata for an appearance stream from a source document.
    /// Reference to source PDF and stream identification.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "11.6.1.0 (Newtonsoft.Json v13.0.0.0)")]
    public record AppearanceSource : System.IEquatable<AppearanceSource> {
        [Newtonsoft.Json.JsonPropertyAttribute("sourcePdf", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        [System.ComponentModel.DataAnnotations.StringLength(2147483647, MinimumLength = 1)]
        public string SourcePdf { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("data", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        [System.ComponentModel.DataAnnotations.StringLength(2147483647, MinimumLength = 1)]
        public string Data { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("pageIndex", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Range(0, 2147483647)]
        public int PageIndex { get; set; } = 0;

        [Newtonsoft.Json.JsonPropertyAttribute("isDynamic", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool IsDynamic { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("isBinary", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool IsBinary { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("id", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        [System.ComponentModel.DataAnnotations.StringLength(2147483647, MinimumLength = 1)]
        public string Id { get; set; }


        public override string ToString()
        {
            System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
            stringBuilder.Append("AppearanceSource");
            stringBuilder.Append(" { ");
            if (PrintMembers(stringBuilder))
                stringBuilder.Append(' ');
            stringBuilder.Append('}');
            return stringBuilder.ToString();
        }
        protected virtual bool PrintMembers(System.Text.StringBuilder builder)
        {
            System.Runtime.CompilerServices.RuntimeHelpers.EnsureSufficientExecutionStack();
            builder.Append("SourcePdf = ");
            builder.Append((object) SourcePdf);
            builder.Append(", Data = ");
            builder.Append((object) Data);
            builder.Append(", PageIndex = ");
            builder.Append(PageIndex.ToString());
            builder.Append(", IsDynamic = ");
            builder.Append(IsDynamic.ToString());
            builder.Append(", IsBinary = ");
            builder.Append(IsBinary.ToString());
            builder.Append(", Id = ");
            builder.Append((object) Id);
            return true;
        }

        public override int GetHashCode()
        {
            return (((((System.Collections.Generic.EqualityComparer<System.Type>.Default.GetHashCode(EqualityContract) * -1521134295 + System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(SourcePdf)) * -1521134295 + System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(Data)) * -1521134295 + System.Collections.Generic.EqualityComparer<int>.Default.GetHashCode(PageIndex)) * -1521134295 + System.Collections.Generic.EqualityComparer<bool>.Default.GetHashCode(IsDynamic)) * -1521134295 + System.Collections.Generic.EqualityComparer<bool>.Default.GetHashCode(IsBinary)) * -1521134295 + System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(Id);
        }

        public virtual bool Equals(AppearanceSource other)
        {
            return (ReferenceEquals(this, other) || (other != null && EqualityContract == other.EqualityContract && System.Collections.Generic.EqualityComparer<string>.Default.Equals(SourcePdf, other.SourcePdf) && System.Collections.Generic.EqualityComparer<string>.Default.Equals(Data, other.Data) && System.Collections.Generic.EqualityComparer<int>.Default.Equals(PageIndex, other.PageIndex) && System.Collections.Generic.EqualityComparer<bool>.Default.Equals(IsDynamic, other.IsDynamic) && System.Collections.Generic.EqualityComparer<bool>.Default.Equals(IsBinary, other.IsBinary) && System.Collections.Generic.EqualityComparer<string>.Default.Equals(Id, other.Id)));
        }

        protected AppearanceSource(AppearanceSource original)
        {
            SourcePdf = original.SourcePdf;
            Data = original.Data;
            PageIndex = original.PageIndex;
            IsDynamic = original.IsDynamic;
            IsBinary = original.IsBinary;
            Id = original.Id;
        }

        public AppearanceSource()
        {
        }
    }
}
