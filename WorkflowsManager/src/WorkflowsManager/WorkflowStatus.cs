namespace WorkflowsManager
{
  /// <summary>
  /// Ordered from not touched to finished; callers compare with &lt;=.
  /// </summary>
  public enum WorkflowStatus
  {
    Unknown,
    Preview,
    Done
  }
}
