/*
 * Shared base for the markup annotation creators. Reading goes through CreateSpecific, which
 * collects reply IDs, asks the subclass for its type-specific record and copies the common markup
 * fields onto it. Writing goes through UpdateImplementationSpecific, which updates the common
 * fields on the library object and then calls the subclass hook. CreateMarkupImplementation builds
 * a library annotation and can attach a supplied appearance sized to the annotation's dimensions.
 */
using System;
using System.Collections.Generic;

using TallComponents.PDF;
using TallComponents.PDF.Annotations.Markups;
using TallComponents.PDF.Shapes;

namespace CaldaTra
{
	public abstract class MarkupAnnotationCreator<TCAnnotationType, AnnotationType> : AnnotationCreator<TCAnnotationType, AnnotationType>, MarkupImplementationCreator
		where TCAnnotationType : Markup
		where AnnotationType : MarkupAnnotation
	{
		protected abstract MarkupAnnotation CreateMarkupSpecific(TCAnnotationType tcMarkup);
		protected override BaseAnnotation CreateSpecific(TCAnnotationType tcMarkup)
		{
			// Reply IDs are gathered in the order of tcMarkup.Replies, before the subclass record
			// is built.
			List<string> replyIDs = new List<string>();
			foreach (Markup markup in tcMarkup.Replies)
			{
				replyIDs.Add(GenerateID(markup));
			}
			MarkupAnnotation markupAnnotation = this.CreateMarkupSpecific(tcMarkup);
			if (markupAnnotation != null)
			{
				// The with expression returns a copy of the subclass record that carries the
				// common fields, so subclasses only set their own properties.
				return markupAnnotation with
				{
					Author = tcMarkup.Author,
					Contents = tcMarkup.Contents,
					Subject = tcMarkup.Subject,
					Text = tcMarkup.Text,
					CreationDate = tcMarkup.CreationDate.ToString(),
					Opacity = tcMarkup.Opacity,
					PopupID = GenerateID(tcMarkup.Popup),
					InReplyToID = GenerateID(tcMarkup.InReplyTo),
					ReplyIDs = new ValueBasedEqualityList<string>(replyIDs)
				};
			}
			return null;
		}
		protected abstract void UpdateMarkupImplementationSpecific(AnnotationType markup, TCAnnotationType tcMarkup, bool isNew);
		protected override void UpdateImplementationSpecific(AnnotationType markup,
			TCAnnotationType tcMarkup,
			bool isNew)
		{
			if (isNew || markup.Author != tcMarkup.Author)
			{
				tcMarkup.Author = markup.Author;
			}
			if (isNew || markup.Contents != tcMarkup.Contents)
			{
				tcMarkup.Contents = markup.Contents;
			}
			if (isNew || markup.Subject != tcMarkup.Subject)
			{
				tcMarkup.Subject = markup.Subject;
			}
			// Text is skipped when it is null while Contents is set, so in that case a missing
			// Text does not clear the stored one.
			if (markup.Text != null || markup.Contents == null)
			{
				if (isNew || markup.Text != tcMarkup.Text)
				{
					tcMarkup.Text = markup.Text;
				}
			}
			if (isNew || !DoublesEqual(markup.Opacity, tcMarkup.Opacity, 0.1))
			{
				tcMarkup.Opacity = markup.Opacity;
			}
			// The creation date is set to the local current time only for new annotations;
			// existing ones keep theirs.
			if (isNew)
			{
				tcMarkup.CreationDate = DateTime.Now;
			}

			UpdateMarkupImplementationSpecific(markup, tcMarkup, isNew);
		}

		public Markup CreateMarkupImplementation(TallComponents.PDF.Page page, MarkupAnnotation markup, ShapeCollection? appearance)
		{
			TCAnnotationType? tcMarkup = CreateImplementation(page, markup);
			// The appearance is applied only when an annotation was created and an appearance was
			// supplied.
			if (tcMarkup != null && appearance != null)
			{
				// Set the appearance of the new annotation to the given appearance
				SetAppearance(tcMarkup, markup, appearance);
			}
			return tcMarkup;
		}

		protected virtual void SetAppearance(TCAnnotationType tcMarkup, MarkupAnnotation markup, ShapeCollection sourceAppearance)
		{
			// Create target container for the appearance to ensure it fits the exact size of the target annotation
			ShapeCollection targetAppearance = new ShapeCollection(markup.Dimensions.Width, markup.Dimensions.Height)
			{
				sourceAppearance
			};

			// Adjust the size of the source appearance so it can be referenced by the target annotation
			sourceAppearance.VirtualHeight = sourceAppearance.Height;
			sourceAppearance.VirtualWidth = sourceAppearance.Width;
			// VirtualWidth and VirtualHeight must capture the source size before Width and Height
			// are replaced. For example, a 200 by 100 source placed on a 50 by 25 annotation keeps
			// a virtual size of 200 by 100 and gets a size of 50 by 25.
			sourceAppearance.Width = markup.Dimensions.Width;
			sourceAppearance.Height = markup.Dimensions.Height;

			// Set the annotation appearance (above this function ensures that it gets the correct size)
			tcMarkup.SetCustomAppearance(TallComponents.PDF.Annotations.UserState.Normal, targetAppearance);
		}

		/// <summary>
		/// The subclass references come first, then the reply target, the popup and all replies,
		/// added without null checks.
		/// </summary>
		protected override void ExtractReferencesSpecific(TCAnnotationType tcMarkup, List<TallComponents.PDF.Annotations.Annotation> references)
		{
			ExtractReferencesMarkupSpecific(tcMarkup, references);
			references.Add(tcMarkup.InReplyTo);
			references.Add(tcMarkup.Popup);
			references.AddRange(tcMarkup.Replies);
		}
		protected virtual void ExtractReferencesMarkupSpecific(TCAnnotationType tcBaseAnnotation, List<TallComponents.PDF.Annotations.Annotation> references)
		{
		}
	}
}
