// Stand-in for Word's document (NetOffice.WordApi): the text of the file a document was opened from, its
// paragraphs with their styles, its hyperlinks and bookmarks, and a fixed page layout that gives each
// character a page and a position. A line "# Title" ("##" ...) is a heading paragraph of that level, and
// "[text](address)" is a hyperlink ("#name" as address points at the bookmark "name"; "{#name}" sets one).
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;

namespace NetOffice.WordApi
{
    internal class DocumentModel
    {
        /// <summary>
        /// Pages here are a fixed grid of 80 characters a line and 50 lines a page, with no word
        /// wrap or fonts, unlike Word, which lays pages out from fonts, styles and page setup.
        /// </summary>
        public const int CharsPerLine = 80;
        public const int LinesPerPage = 50;
        public const float LeftMargin = 72f;
        public const float TopMargin = 72f;
        public const float LineHeight = 14f;
        public const float CharWidth = 6f;
        public const float PageWidth = 612f;
        public const float PageHeight = 792f;

        public readonly List<ParagraphSpan> Paragraphs = new List<ParagraphSpan>();
        public readonly List<LinkSpan> Links = new List<LinkSpan>();
        public readonly List<BookmarkSpan> Bookmarks = new List<BookmarkSpan>();
        public readonly Dictionary<string, object> Properties = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);

        public string Text = string.Empty;

        public class ParagraphSpan
        {
            public int Start;
            public int End;
            public string Style;
            public int OutlineLevel;
        }

        public class LinkSpan
        {
            public int Start;
            public int End;
            public string Address;
            public string SubAddress;
        }

        public class BookmarkSpan
        {
            public string Name;
            public int Start;
            public int End;
        }

        public static DocumentModel FromText(string text)
        {
            var model = new DocumentModel();
            var builder = new StringBuilder();
            foreach (string rawLine in (text ?? string.Empty).Replace("\r\n", "\n").Split('\n'))
            {
                string line = rawLine;
                int level = 10;
                Match heading = Regex.Match(line, @"^(#{1,9})\s+(.*)$");
                if (heading.Success)
                {
                    level = heading.Groups[1].Value.Length;
                    line = heading.Groups[2].Value;
                }
                int paragraphStart = builder.Length;
                int position = 0;
                foreach (Match token in Regex.Matches(line, @"\[([^\]]*)\]\(([^)]*)\)|\{#([^}]+)\}"))
                {
                    builder.Append(line, position, token.Index - position);
                    position = token.Index + token.Length;
                    if (token.Groups[3].Success)
                    {
                        model.Bookmarks.Add(new BookmarkSpan { Name = token.Groups[3].Value, Start = paragraphStart, End = paragraphStart });
                        continue;
                    }
                    int start = builder.Length;
                    builder.Append(token.Groups[1].Value);
                    string address = token.Groups[2].Value;
                    model.Links.Add(new LinkSpan
                    {
                        Start = start,
                        End = builder.Length,
                        Address = address.StartsWith("#") ? string.Empty : address,
                        SubAddress = address.StartsWith("#") ? address.Substring(1) : string.Empty
                    });
                }
                builder.Append(line, position, line.Length - position);
                builder.Append('\r');
                model.Paragraphs.Add(new ParagraphSpan
                {
                    Start = paragraphStart,
                    End = builder.Length,
                    OutlineLevel = level,
                    Style = level <= 9 ? "Heading " + level : "Normal"
                });
            }
            model.Text = builder.ToString();
            return model;
        }

        public static DocumentModel FromFile(string fileName)
        {
            return FromText(File.Exists(fileName) ? File.ReadAllText(fileName) : string.Empty);
        }

        public string ToText()
        {
            var text = new StringBuilder();
            foreach (var paragraph in Paragraphs)
            {
                if (paragraph.OutlineLevel <= 9)
                    text.Append(new string('#', paragraph.OutlineLevel)).Append(' ');
                text.Append(Text, paragraph.Start, paragraph.End - paragraph.Start - 1).Append(Environment.NewLine);
            }
            return text.ToString();
        }

        public int ParagraphIndexAt(int index)
        {
            for (int i = 0; i < Paragraphs.Count; i++)
            {
                if (index < Paragraphs[i].End)
                    return i;
            }
            return Paragraphs.Count - 1;
        }

        /// <summary>Page (1-based) and position in points from the page's top left of the character at index.</summary>
        public void Locate(int index, out int page, out float x, out float y)
        {
            int line = 0;
            int column = 0;
            foreach (var paragraph in Paragraphs)
            {
                int length = paragraph.End - paragraph.Start;
                // A paragraph of 161 characters, its closing '\r' included, takes (161 + 79) / 80
                // = 3 lines, and an empty paragraph still takes one.
                int lines = Math.Max(1, (length + CharsPerLine - 1) / CharsPerLine);
                if (index < paragraph.End)
                {
                    int offset = Math.Max(0, index - paragraph.Start);
                    line += offset / CharsPerLine;
                    column = offset % CharsPerLine;
                    break;
                }
                line += lines;
            }
            page = line / LinesPerPage + 1;
            y = TopMargin + (line % LinesPerPage) * LineHeight;
            x = LeftMargin + column * CharWidth;
        }

        public int PageCount
        {
            get
            {
                int page; float x, y;
                Locate(Math.Max(0, Text.Length - 1), out page, out x, out y);
                return page;
            }
        }
    }
}
