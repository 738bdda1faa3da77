/*
 * Three-way change state, plus a generic contract turning before and after lists into a result.
 */
using System.Text.Json.Serialization;

namespace CaldaTra;

public enum ChangeState
{
    Changed,
    Unchanged,
    Uncertain
}

public interface ChangeDetector<BaseType, ResultType>
{
    public ResultType DetectChanges(IList<BaseType> before, IList<BaseType> after);
}
