/*
 * Reads link annotations from the PDF library into LinkAnnotation records. The update and
 * default-creation overrides throw NotSupportedException, so links can be read but not created or
 * written back. Only the first mouse-up action is examined: a URI, a launch path or an internal
 * go-to page index becomes a link, and anything else is logged and yields null.
 */
using System;
using System.Linq;

using TallComponents.PDF.Annotations;
using TallComponents.PDF.Actions;
using Serilog;

namespace CaldaTra
{
	public class LinkAnnotationCreator : AnnotationCreator<Link, LinkAnnotation>
	{
		protected override void UpdateImplementationSpecific(LinkAnnotation link, Link tcLink, bool isNew)
		{
			throw new NotSupportedException();
		}
		protected override Link CreateDefaultImplementation()
		{
			throw new NotSupportedException();
		}

		protected override LinkAnnotation CreateSpecific(Link tcLink)
		{
			// FirstOrDefault gives null when there are no mouse-up actions. That case reaches the
			// final warning and is logged as "null".
			TallComponents.PDF.Actions.Action action = tcLink.MouseUpActions.FirstOrDefault();

			if (action is UriAction uriAction)
			{
				return new LinkAnnotation(NavigationType.Uri, uriAction.Uri);
			}
			else if (action is LaunchAction launchAction)
			{
				return new LinkAnnotation(NavigationType.Launch, launchAction.Path);
			}
			else if (action is GoToAction goToAction)
			{
				if (goToAction.Destination is TallComponents.PDF.Navigation.InternalDestination destination)
				{
					return new LinkAnnotation(NavigationType.GotoPage, destination.Page.Index);
				}
				else
				{
					Log.Warning($"Unsupported destination type in link annotation: {goToAction.Destination?.GetType().Name ?? "null"}");
				}
			}
			else
			{
				Log.Warning($"Unsupported action type in link annotation: {action?.GetType().Name ?? "null"}");
			}
			return null;
		}
	}
}
