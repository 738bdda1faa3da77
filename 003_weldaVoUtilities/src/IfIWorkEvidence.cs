/*
 * Wraps an Evidence object; GetHostEvidence fetches one host evidence item by its EvidenceBase
 * type.
 */
using System.Security.Policy;

namespace weldaVo.Utilities
{
    public interface IfIWorkEvidence
    {
        Evidence Object
        {
            get;
        }

        T GetHostEvidence<T>() where T : EvidenceBase;
    }
}
