/*
 * Mirrors part of System.Reflection.Assembly behind an interface: Object returns the Assembly
 * itself, and Evidence comes back wrapped as IfIWorkEvidence.
 */
using System;
using System.IO;
using System.Reflection;

namespace weldaVo.Utilities
{
    public interface IfIWorkAssembly
    {
        Assembly Object
        {
            get;
        }

        Type[] GetTypes();

        string[] GetManifestResourceNames();

        Stream GetManifestResourceStream(String name);

        IfIWorkEvidence Evidence
        {
            get;
        }

        string CodeBase
        {
            get;
        }
    }
}
