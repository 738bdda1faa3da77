using System;
using System.Diagnostics.CodeAnalysis;

namespace weldaVo.Utilities
{
    //  Wrapper class of System.Activator, new property/method can be added based on demand
    [ExcludeFromCodeCoverage]
    public static class IWorkActivator
    {
        public static Func<Type, object> CreateInstance { get; set; }
                                        = type => Activator.CreateInstance(type);
        public static Func<Type, object[], object> CreateInstanceWithArgs { get; set; }
                                        = (type, args) => Activator.CreateInstance(type, args);
    }
}
