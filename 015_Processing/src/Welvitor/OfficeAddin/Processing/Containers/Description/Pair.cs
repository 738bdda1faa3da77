using System;

namespace Welvitor.OfficeAddin.Processing.Containers.Description
{
    /// <summary>
    /// A named value written as an XML attribute: ToString gives the name, Value the value.
    /// </summary>
    public class Pair
    {
        private readonly string name;

        public Pair(string name)
        {
            this.name = name;
            Value = string.Empty;
        }

        public object Value { get; set; }

        public Pair Clone()
        {
            return new Pair(name) { Value = Value };
        }

        public override string ToString()
        {
            return name;
        }
    }
}
