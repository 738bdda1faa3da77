/*
 * Keeps the workflows in an in-memory list loaded from the JSON store. When LoadCollection returns
 * null, the list is seeded with five workflows in Unknown status. Every method locks the list.
 * GetAll returns a new list that holds the same Workflow objects, so changing one of them changes
 * the shared state without saving it. SetStatus changes one workflow and then stores the whole
 * list.
 */
using System.Collections.Generic;
using System.Linq;
using AppDataStorage;

namespace WorkflowsManager
{
  /// <summary>
  /// The Discover workflows and their status, kept in "workflows.json"; a missing file starts
  /// every workflow as Unknown.
  /// </summary>
  public class Workflows : JsonStoreCollection<List<Workflow>>
  {
    private readonly List<Workflow> workflows;

    public Workflows(string filename = null) : base("workflows.json", filename)
    {
      workflows = LoadCollection() ?? new List<Workflow>
      {
        new Workflow { Id = 0, EventContext = "EditTextAndImages", Text = "Edit text and images" },
        new Workflow { Id = 1, EventContext = "Esign", Text = "Sign a document" },
        new Workflow { Id = 2, EventContext = "CreateAndOrganize", Text = "Create and organize" },
        new Workflow { Id = 3, EventContext = "ConvertAndCombine", Text = "Convert and combine" },
        new Workflow { Id = 4, EventContext = "ReviewAndMarkup", Text = "Review and markup" },
      };
    }

    public List<Workflow> GetAll()
    {
      lock (workflows)
      {
        return new List<Workflow>(workflows);
      }
    }

    /// <summary>
    /// True once any workflow has left Unknown.
    /// </summary>
    public bool Started()
    {
      lock (workflows)
      {
        // This relies on the enum's order: a workflow in Preview or Done counts as started.
        return workflows.Any(w => w.Status > WorkflowStatus.Unknown);
      }
    }

    public bool SetStatus(int id, WorkflowStatus status)
    {
      lock (workflows)
      {
        var workflow = workflows.Find(w => w.Id == id);
        // An unknown id returns false and saves nothing.
        if (workflow == null)
        {
          return false;
        }

        workflow.Status = status;
        // The result is StoreCollection's result. The status has already changed in memory even
        // when storing fails.
        return StoreCollection(workflows);
      }
    }
  }
}
