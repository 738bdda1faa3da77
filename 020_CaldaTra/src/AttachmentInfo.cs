namespace CaldaTra {

    /// <summary>
    /// Metadata for an embedded file attachment.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "11.6.1.0 (Newtonsoft.Json v13.0.0.0)")]
    public record AttachmentInfo : System.IEquatable<AttachmentInfo> {
        [Newtonsoft.Json.JsonPropertyAttribute("name", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required]
        public string Name { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("fileName", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings = true)]
        public string FileName { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("description", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Description { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("size", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Range(0, 2147483647)]
        public int Size { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("mimeType", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string MimeType { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("modificationDate", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string ModificationDate { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("source", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings = true)]
        [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public AttachmentSource Source { get; set; }


        public override string ToString()
        {
            System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
            stringBuilder.Append("AttachmentInfo");
            stringBuilder.Append(" { ");
            if (PrintMembers(stringBuilder))
                stringBuilder.Append(' ');
            stringBuilder.Append('}');
            return stringBuilder.ToString();
        }
        protected virtual bool PrintMembers(System.Text.StringBuilder builder)
        {
            System.Runtime.CompilerServices.RuntimeHelpers.EnsureSufficientExecutionStack();
            builder.Append("Name = ");
            builder.Append((object) Name);
            builder.Append(", FileName = ");
            builder.Append((object) FileName);
            builder.Append(", Description = ");
            builder.Append((object) Description);
            builder.Append(", Size = ");
            builder.Append(Size.ToString());
            builder.Append(", MimeType = ");
            builder.Append((object) MimeType);
            builder.Append(", ModificationDate = ");
            builder.Append((object) ModificationDate);
            builder.Append(", Source = ");
            builder.Append(Source.ToString());
            return true;
        }

        public override int GetHashCode()
        {
            return ((((((System.Collections.Generic.EqualityComparer<System.Type>.Default.GetHashCode(EqualityContract) * -1521134295 + System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(Name)) * -1521134295 + System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(FileName)) * -1521134295 + System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(Description)) * -1521134295 + System.Collections.Generic.EqualityComparer<int>.Default.GetHashCode(Size)) * -1521134295 + System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(MimeType)) * -1521134295 + System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(ModificationDate)) * -1521134295 + System.Collections.Generic.EqualityComparer<AttachmentSource>.Default.GetHashCode(Source);
        }

        public virtual bool Equals(AttachmentInfo other)
        {
            return (ReferenceEquals(this, other) || (other != null && EqualityContract == other.EqualityContract && System.Collections.Generic.EqualityComparer<string>.Default.Equals(Name, other.Name) && System.Collections.Generic.EqualityComparer<string>.Default.Equals(FileName, other.FileName) && System.Collections.Generic.EqualityComparer<string>.Default.Equals(Description, other.Description) && System.Collections.Generic.EqualityComparer<int>.Default.Equals(Size, other.Size) && System.Collections.Generic.EqualityComparer<string>.Default.Equals(MimeType, other.MimeType) && System.Collections.Generic.EqualityComparer<string>.Default.Equals(ModificationDate, other.ModificationDate) && System.Collections.Generic.EqualityComparer<AttachmentSource>.Default.Equals(Source, other.Source)));
        }

        protected AttachmentInfo(AttachmentInfo original)
        {
            Name = original.Name;
            FileName = original.FileName;
            Description = original.Description;
            Size = original.Size;
            MimeType = original.MimeType;
            ModificationDate = original.ModificationDate;
            Source = original.Source;
        }

        public AttachmentInfo()
        {
        }
    }
}
