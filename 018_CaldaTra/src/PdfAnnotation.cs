/*
 * Models PDF annotations as records with value equality and reads them back from JSON by their
 * concrete class. Every annotation writes an annotationType property holding its runtime class
 * name. On reading, AnnotationConverter hands off to BaseAnnotation.ReadJson, which looks that
 * name up in a static registry, creates the class and lets the serializer fill it. Equality,
 * hashing and ToString chain from each derived record to its base, so a subclass adds only its own
 * fields. ShallowAnnotationComparison is a looser identity that matches annotations by runtime
 * type and UID only.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Text;

namespace CaldaTra
{
    /// <summary>
    /// Base record for all annotations; each property is backed by an explicit field, and equality,
    /// hashing and printing work on those fields directly.
    /// </summary>
    public record BaseAnnotation
    {
        private Position position;
        private Dimensions dimensions;
        private bool locked;
        private bool noRotate;
        private bool print;
        private bool invisible;
        private string uid;
        private string borderColor;
        private BaseVisualSettings.BorderType borderStyle;
        private double borderWidth;
        private ValueBasedEqualityList<BaseShape> customAppearance;

        [JsonProperty("position")] public Position Position { get => position; set => position = value; }
        [JsonProperty("dimensions")] public Dimensions Dimensions { get => dimensions; set => dimensions = value; }
        [JsonProperty("locked")] public bool Locked { get => locked; set => locked = value; }
        [JsonProperty("noRotate")] public bool NoRotate { get => noRotate; set => noRotate = value; }
        [JsonProperty("print")] public bool Print { get => print; set => print = value; }
        [JsonProperty("invisible")] public bool Invisible { get => invisible; set => invisible = value; }
        [JsonProperty("uid")] public string UID { get => uid; set => uid = value; }
        [JsonProperty("borderColor")] public string BorderColor { get => borderColor; set => borderColor = value; }

        [JsonProperty("borderStyle")]
        [JsonConverter(typeof(StringEnumConverter))]
        public BaseVisualSettings.BorderType BorderStyle { get => borderStyle; set => borderStyle = value; }

        [JsonProperty("borderWidth")] public double BorderWidth { get => borderWidth; set => borderWidth = value; }

        /// <summary>
        /// ReadJson replaces any incoming value for this property, so shapes stored in JSON are not
        /// read back into it.
        /// </summary>
        [JsonProperty("customAppearance")] public ValueBasedEqualityList<BaseShape> CustomAppearance { get => customAppearance; set => customAppearance = value; }

        /// <summary>
        /// Computed from the runtime class name, e.g. "InkAnnotation"; it is written to JSON but
        /// has no setter, and ReadJson uses it as the key into derivedTypes, so a renamed class no
        /// longer matches JSON carrying the old name.
        /// </summary>
        [JsonProperty("annotationType")] public string AnnotationType => GetType().Name;
        protected static readonly IDictionary<string, Type> derivedTypes = new Dictionary<string, Type>();

        /// <summary>
        /// Runs before BaseAnnotation is first used and registers twelve annotation classes so
        /// ReadJson can resolve their names; a class not registered through RegisterType cannot be
        /// read from JSON.
        /// </summary>
        static BaseAnnotation()
        {
            RegisterType<TextMarkupAnnotation>();
            RegisterType<PopupAnnotation>();
            RegisterType<FreeTextAnnotation>();
            RegisterType<InkAnnotation>();
            RegisterType<TextAnnotation>();
            RegisterType<FileAttachmentAnnotation>();
            RegisterType<LineAnnotation>();
            RegisterType<PolylineAnnotation>();
            RegisterType<PolygonAnnotation>();
            RegisterType<SquareAnnotation>();
            RegisterType<CircleAnnotation>();
            RegisterType<StampAnnotation>();
        }

        /// <summary>
        /// Keys by Type.Name, the same value AnnotationType emits, so names round-trip; two classes
        /// with the same simple name in different namespaces leave only the later one registered.
        /// </summary>
        protected static void RegisterType<TypeToRegister>()
        {
            Type type = typeof(TypeToRegister);
            derivedTypes[type.Name] = type;
        }

        /// <summary>
        /// Loads the whole object into a JObject so annotationType can be read before the concrete
        /// class is chosen, then creates that class with its parameterless constructor and
        /// populates it from the same JObject; a JSON null token yields null.
        /// </summary>
        public static BaseAnnotation ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            if (reader.TokenType == JsonToken.Null)
            {
                return null;
            }

            JObject result = JObject.Load(reader);
            string annotationType = result["annotationType"]?.ToString() ?? null;
            if (annotationType != null && derivedTypes.TryGetValue(annotationType, out var type))
            {
                result["customAppearance"] = new JArray();
                BaseAnnotation baseAnnotation = (BaseAnnotation)Activator.CreateInstance(type);
                // Populate fills the existing instance, so values the constructor set, such as
                // Dimensions, stay unless the JSON supplies them.
                serializer.Populate(result.CreateReader(), baseAnnotation);
                return baseAnnotation;
            }
            // Missing or unregistered type names are logged and read as null rather than throwing,
            // so callers must expect null entries.
            Serilog.Log.Error("Unknown annotation type to deserialize: " + (annotationType ?? "null"));
            return null;
        }

        public override string ToString()
        {
            StringBuilder stringBuilder = new StringBuilder();
            stringBuilder.Append("BaseAnnotation");
            stringBuilder.Append(" { ");
            // The space is added only when PrintMembers reports it wrote members, giving e.g.
            // "BaseAnnotation { Position = ..., AnnotationType = InkAnnotation }".
            if (PrintMembers(stringBuilder))
            {
                stringBuilder.Append(' ');
            }
            stringBuilder.Append('}');
            return stringBuilder.ToString();
        }

        /// <summary>
        /// Writes each field-backed property plus AnnotationType as comma-separated "Name = value"
        /// pairs; derived records call this first and append their own pairs.
        /// </summary>
        protected virtual bool PrintMembers(StringBuilder builder)
        {
            // Throws InsufficientExecutionStackException rather than overflowing the stack if
            // printing nested values recurses too deeply.
            RuntimeHelpers.EnsureSufficientExecutionStack();
            builder.Append("Position = ");
            builder.Append(Position.ToString());
            builder.Append(", Dimensions = ");
            builder.Append((object)Dimensions);
            builder.Append(", Locked = ");
            builder.Append(Locked.ToString());
            builder.Append(", NoRotate = ");
            builder.Append(NoRotate.ToString());
            builder.Append(", Print = ");
            builder.Append(Print.ToString());
            builder.Append(", Invisible = ");
            builder.Append(Invisible.ToString());
            builder.Append(", UID = ");
            builder.Append((object)UID);
            builder.Append(", BorderColor = ");
            builder.Append((object)BorderColor);
            builder.Append(", BorderStyle = ");
            builder.Append(BorderStyle.ToString());
            builder.Append(", BorderWidth = ");
            builder.Append(BorderWidth.ToString());
            builder.Append(", CustomAppearance = ");
            builder.Append((object)CustomAppearance);
            builder.Append(", AnnotationType = ");
            builder.Append((object)AnnotationType);
            return true;
        }

        public override int GetHashCode()
        {
            // Folds the runtime type and the eleven fields into one hash with the multiplier
            // -1521134295; it uses the same fields as Equals, so equal annotations hash equally.
            return ((((((((((EqualityComparer<Type>.Default.GetHashCode(EqualityContract) * -1521134295 + EqualityComparer<Position>.Default.GetHashCode(position)) * -1521134295 + EqualityComparer<Dimensions>.Default.GetHashCode(dimensions)) * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(locked)) * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(noRotate)) * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(print)) * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(invisible)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(uid)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(borderColor)) * -1521134295 + EqualityComparer<BaseVisualSettings.BorderType>.Default.GetHashCode(borderStyle)) * -1521134295 + EqualityComparer<double>.Default.GetHashCode(borderWidth)) * -1521134295 + EqualityComparer<ValueBasedEqualityList<BaseShape>>.Default.GetHashCode(customAppearance);
        }

        public virtual bool Equals(BaseAnnotation other)
        {
            // Equal when it is the same instance, or the EqualityContract (runtime type) matches
            // and every field is equal by its default comparer; an InkAnnotation and a
            // TextAnnotation with identical fields are therefore unequal.
            return (object)this == other || ((object)other != null && EqualityContract == other.EqualityContract && EqualityComparer<Position>.Default.Equals(position, other.position) && EqualityComparer<Dimensions>.Default.Equals(dimensions, other.dimensions) && EqualityComparer<bool>.Default.Equals(locked, other.locked) && EqualityComparer<bool>.Default.Equals(noRotate, other.noRotate) && EqualityComparer<bool>.Default.Equals(print, other.print) && EqualityComparer<bool>.Default.Equals(invisible, other.invisible) && EqualityComparer<string>.Default.Equals(uid, other.uid) && EqualityComparer<string>.Default.Equals(borderColor, other.borderColor) && EqualityComparer<BaseVisualSettings.BorderType>.Default.Equals(borderStyle, other.borderStyle) && EqualityComparer<double>.Default.Equals(borderWidth, other.borderWidth) && EqualityComparer<ValueBasedEqualityList<BaseShape>>.Default.Equals(customAppearance, other.customAppearance));
        }
        /// <summary>
        /// Copy constructor used when a record is cloned, e.g. by a with expression; it assigns
        /// each field from the original.
        /// </summary>
        protected BaseAnnotation(BaseAnnotation original)
        {
            position = original.position;
            dimensions = original.dimensions;
            locked = original.locked;
            noRotate = original.noRotate;
            print = original.print;
            invisible = original.invisible;
            uid = original.uid;
            borderColor = original.borderColor;
            borderStyle = original.borderStyle;
            borderWidth = original.borderWidth;
            customAppearance = original.customAppearance;
        }

        /// <summary>
        /// Starts with a fresh Dimensions; every other field keeps its default until set or
        /// populated from JSON.
        /// </summary>
        public BaseAnnotation()
        {
            dimensions = new Dimensions();
        }
    }

    /// <summary>
    /// Identity comparison for collections such as dictionaries or sets: two annotations match when
    /// both are null, or both share runtime type and UID, whatever their position, border or other
    /// fields.
    /// </summary>
    public class ShallowAnnotationComparison : EqualityComparer<BaseAnnotation>
    {
        public override bool Equals(BaseAnnotation annotation1, BaseAnnotation annotation2)
        {
            if (annotation1 == null && annotation2 == null)
            {
                return true;
            }
            if (annotation1 == null || annotation2 == null)
            {
                return false;
            }
            if (annotation1.GetType() != annotation2.GetType())
            {
                return false;
            }
            if (annotation1.UID != annotation2.UID)
            {
                return false;
            }
            return true;
        }

        public override int GetHashCode(BaseAnnotation annotation)
        {
            // Hashes UID and the runtime class name; annotations that Equals calls equal have the
            // same type and so the same name and hash.
            return HashCode.Combine(annotation.UID, annotation.AnnotationType);
        }
    }

    /// <summary>
    /// Json.NET converter that routes reading of values declared as BaseAnnotation through
    /// BaseAnnotation.ReadJson, so the concrete class comes from annotationType.
    /// </summary>
    public class AnnotationConverter : JsonConverter
    {
        /// <summary>
        /// Matches only the declared type BaseAnnotation, so a property declared as a concrete
        /// annotation class is read by the serializer's normal handling.
        /// </summary>
        public override bool CanConvert(Type objectType) => objectType == typeof(BaseAnnotation);

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            return BaseAnnotation.ReadJson(reader, objectType, existingValue, serializer);
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            // Serializes the value for its runtime type, which includes the read-only
            // annotationType property that ReadJson later relies on.
            serializer.Serialize(writer, value);
        }
    }

    /// <summary>
    /// Adds no fields; it prints its own name and reuses BaseAnnotation's members for the rest.
    /// </summary>
    public record CustomAnnotation : BaseAnnotation
    {
        public override string ToString()
        {
            StringBuilder stringBuilder = new StringBuilder();
            stringBuilder.Append("CustomAnnotation");
            stringBuilder.Append(" { ");
            if (PrintMembers(stringBuilder))
            {
                stringBuilder.Append(' ');
            }
            stringBuilder.Append('}');
            return stringBuilder.ToString();
        }

        protected override bool PrintMembers(StringBuilder builder)
        {
            return base.PrintMembers(builder);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public virtual bool Equals(CustomAnnotation other)
        {
            // Delegates to the base comparison, whose EqualityContract check keeps it from
            // equalling a plain BaseAnnotation with the same fields.
            return (object)this == other || base.Equals((BaseAnnotation)other);
        }

        protected CustomAnnotation(CustomAnnotation original) : base(original)
        {
        }
        public CustomAnnotation()
        {
        }
    }

    /// <summary>
    /// Its four extra values are public fields rather than properties; Json.NET reads and writes
    /// them through their JsonProperty attributes.
    /// </summary>
    public record FileAttachmentAnnotation : MarkupAnnotation
    {
        [JsonProperty("icon")] public string Icon;
        [JsonProperty("fileName")] public string FileName;
        [JsonProperty("fileData")] public string FileData;
        [JsonProperty("filePath")] public string FilePath;

        public override string ToString()
        {
            StringBuilder stringBuilder = new StringBuilder();
            stringBuilder.Append("FileAttachmentAnnotation");
            stringBuilder.Append(" { ");
            if (PrintMembers(stringBuilder))
            {
                stringBuilder.Append(' ');
            }
            stringBuilder.Append('}');
            return stringBuilder.ToString();
        }

        protected override bool PrintMembers(StringBuilder builder)
        {
            if (base.PrintMembers(builder))
            {
                builder.Append(", ");
            }
            builder.Append("Icon = ");
            builder.Append((object)Icon);
            builder.Append(", FileName = ");
            builder.Append((object)FileName);
            builder.Append(", FileData = ");
            builder.Append((object)FileData);
            builder.Append(", FilePath = ");
            builder.Append((object)FilePath);
            return true;
        }

        public override int GetHashCode()
        {
            // Continues the base hash with the four string fields, matching the fields compared in
            // Equals.
            return (((base.GetHashCode() * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Icon)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(FileName)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(FileData)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(FilePath);
        }

        public virtual bool Equals(FileAttachmentAnnotation other)
        {
            // Checks the MarkupAnnotation part first, which covers the runtime type and inherited
            // fields, then the four strings by ordinal comparison.
            return (object)this == other || (base.Equals((MarkupAnnotation)other) && EqualityComparer<string>.Default.Equals(Icon, other.Icon) && EqualityComparer<string>.Default.Equals(FileName, other.FileName) && EqualityComparer<string>.Default.Equals(FileData, other.FileData) && EqualityComparer<string>.Default.Equals(FilePath, other.FilePath));
        }
        protected FileAttachmentAnnotation(FileAttachmentAnnotation original) : base(original)
        {
            Icon = original.Icon;
            FileName = original.FileName;
            FileData = original.FileData;
            FilePath = original.FilePath;
        }
        public FileAttachmentAnnotation()
        {
        }
    }
}
