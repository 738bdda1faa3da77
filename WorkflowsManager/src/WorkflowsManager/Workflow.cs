using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace WorkflowsManager
{
  /// <summary>
  /// One Discover task; Id is the WorkflowFilenamesProvider.WorkflowType of its sample file.
  /// </summary>
  public class Workflow
  {
    public int Id { get; set; }

    [JsonConverter(typeof(StringEnumConverter))]
    public WorkflowStatus Status { get; set; }

    public string EventContext { get; set; }

    public string Text { get; set; }

    public override string ToString()
    {
      return Text;
    }
  }
}
