/*
 * Builds small AcroForm PDFs for tests with PDFsharp's low-level dictionaries, and reads a field
 * value back. Form makes the base document: one 612 by 792 point page whose fields are merged
 * field and widget dictionaries, listed both in the page's /Annots and in the AcroForm's /Fields.
 * FormWithEmbeddedFont and FormWithImage start from a one-field Form, reopen its bytes in Modify
 * mode, change that first field and save again.
 */
using PdfSharp.Drawing;
using PdfSharp.Pdf;
using PdfSharp.Pdf.Advanced;

namespace CaldaTra.Server.Tests;

/// <summary>
/// Small AcroForm PDFs: one page with a text field per given name and value.
/// </summary>
public static class TestPdf
{
    /// <summary>
    /// The same form with no text on the page.
    /// </summary>
    public static byte[] Form(string title, params (string Name, string Value)[] fields) => Form(title, null, fields);

    /// <summary>
    /// A field given a null value is an unsigned signature field.
    /// The form, with a line of text in Helvetica on the page when text is given.
    /// </summary>
    public static byte[] Form(string title, string text, params (string Name, string Value)[] fields)
    {
        var document = new PdfDocument();
        document.Info.Title = title;
        var page = document.AddPage();
        // 612 by 792 points is US Letter, the size the server tests assert.
        page.Width = XUnit.FromPoint(612);
        page.Height = XUnit.FromPoint(792);
        // When text is given, a Type1 Helvetica font is registered as /F1 and a content stream
        // writes the text at 12 points from (72, 400).
        if (text != null)
        {
            var font = new PdfDictionary(document);
            font.Elements.SetName("/Type", "/Font");
            font.Elements.SetName("/Subtype", "/Type1");
            font.Elements.SetName("/BaseFont", "/Helvetica");
            document.Internals.AddObject(font);
            var fonts = new PdfDictionary(document);
            fonts.Elements["/F1"] = font.Reference;
            page.Resources.Elements["/Font"] = fonts;
            var content = new PdfDictionary(document);
            content.CreateStream(System.Text.Encoding.ASCII.GetBytes($"BT /F1 12 Tf 72 400 Td ({text}) Tj ET"));
            document.Internals.AddObject(content);
            page.Elements["/Contents"] = content.Reference;
        }
        var annotations = new PdfArray(document);
        page.Elements["/Annots"] = annotations;
        var fieldArray = new PdfArray(document);
        // The first field's rectangle spans y 700 to 720 and each next one sits 40 points lower:
        // 660 to 680, then 620 to 640.
        double top = 700;
        foreach (var (name, value) in fields)
        {
            var field = new PdfDictionary(document);
            field.Elements.SetName("/Type", "/Annot");
            field.Elements.SetName("/Subtype", "/Widget");
            // A null value gives a /Sig field with no /V; any other value gives a text field whose
            // /V is that value.
            field.Elements.SetName("/FT", value == null ? "/Sig" : "/Tx");
            field.Elements.SetString("/T", name);
            if (value != null)
                field.Elements.SetString("/V", value);
            field.Elements.SetString("/DA", "/Helv 12 Tf 0 g");
            // 4 is the Print bit of the annotation flags.
            field.Elements.SetInteger("/F", 4);
            field.Elements["/Rect"] = new PdfRectangle(new XPoint(72, top), new XPoint(272, top + 20));
            field.Elements["/P"] = page.Reference;
            document.Internals.AddObject(field);
            // The same indirect object is both a widget on the page and a field of the form.
            annotations.Elements.Add(field.Reference);
            fieldArray.Elements.Add(field.Reference);
            top -= 40;
        }
        var acroForm = new PdfDictionary(document);
        acroForm.Elements["/Fields"] = fieldArray;
        document.Internals.AddObject(acroForm);
        // The catalog points to the AcroForm by reference, which the other builders and FieldValue
        // read back.
        document.Internals.Catalog.Elements["/AcroForm"] = acroForm.Reference;
        var stream = new MemoryStream();
        document.Save(stream, false);
        return stream.ToArray();
    }

    /// <summary>
    /// A form whose text field is set in an embedded TrueType font (resource /F0 of the form's
    /// default resources) with the given program.
    /// </summary>
    public static byte[] FormWithEmbeddedFont(byte[] trueType)
    {
        // Starts from a one-field form, so Fields[0] below is the name field.
        var bytes = Form("Fonts", ("name", "Ann"));
        using var document = PdfSharp.Pdf.IO.PdfReader.Open(new MemoryStream(bytes), PdfSharp.Pdf.IO.PdfDocumentOpenMode.Modify);
        var program = new PdfDictionary(document);
        program.CreateStream(trueType);
        document.Internals.AddObject(program);
        var descriptor = new PdfDictionary(document);
        descriptor.Elements.SetName("/Type", "/FontDescriptor");
        descriptor.Elements.SetName("/FontName", "/ABCDEF+TestSans");
        // FontFile2 is the key for an embedded TrueType program.
        descriptor.Elements["/FontFile2"] = program.Reference;
        document.Internals.AddObject(descriptor);
        var font = new PdfDictionary(document);
        font.Elements.SetName("/Type", "/Font");
        font.Elements.SetName("/Subtype", "/TrueType");
        font.Elements.SetName("/BaseFont", "/ABCDEF+TestSans");
        font.Elements["/FontDescriptor"] = descriptor.Reference;
        document.Internals.AddObject(font);
        var fonts = new PdfDictionary(document);
        fonts.Elements["/F0"] = font.Reference;
        var acroForm = (PdfDictionary)((PdfReference)document.Internals.Catalog.Elements["/AcroForm"]).Value;
        // The font goes into the AcroForm default resources as /F0, and the field's default
        // appearance switches to it.
        acroForm.Elements["/DR"] = new PdfDictionary(document) { Elements = { ["/Font"] = fonts } };
        var field = (PdfDictionary)((PdfReference)acroForm.Elements.GetArray("/Fields")!.Elements[0]).Value;
        field.Elements.SetString("/DA", "/F0 12 Tf 0 g");
        var stream = new MemoryStream();
        document.Save(stream, false);
        return stream.ToArray();
    }

    /// <summary>
    /// A form whose one field is an image field: a push button whose appearance draws the JPEG.
    /// </summary>
    public static byte[] FormWithImage(string name, byte[] jpeg)
    {
        // An empty string rather than null, so Form makes a text field and not a /Sig one; it is
        // then turned into a button.
        var bytes = Form("Image", (name, ""));
        using var document = PdfSharp.Pdf.IO.PdfReader.Open(new MemoryStream(bytes), PdfSharp.Pdf.IO.PdfDocumentOpenMode.Modify);
        var image = new PdfDictionary(document);
        image.Elements.SetName("/Type", "/XObject");
        image.Elements.SetName("/Subtype", "/Image");
        // The image is declared as 2 by 2 RGB with 8 bits per component and DCT (JPEG) encoding,
        // whatever size the given JPEG has.
        image.Elements.SetInteger("/Width", 2);
        image.Elements.SetInteger("/Height", 2);
        image.Elements.SetName("/ColorSpace", "/DeviceRGB");
        image.Elements.SetInteger("/BitsPerComponent", 8);
        image.Elements.SetName("/Filter", "/DCTDecode");
        image.CreateStream(jpeg);
        document.Internals.AddObject(image);
        var appearance = new PdfDictionary(document);
        appearance.Elements.SetName("/Type", "/XObject");
        appearance.Elements.SetName("/Subtype", "/Form");
        // The appearance box is 200 by 20, the size of the field's rectangle.
        appearance.Elements["/BBox"] = new PdfRectangle(new XPoint(0, 0), new XPoint(200, 20));
        appearance.Elements["/Resources"] = new PdfDictionary(document) { Elements = { ["/XObject"] = new PdfDictionary(document) { Elements = { ["/Im0"] = image.Reference } } } };
        // Saves the graphics state, scales the unit image square to 20 by 20 at the origin, draws
        // /Im0 and restores the state.
        appearance.CreateStream(System.Text.Encoding.ASCII.GetBytes("q 20 0 0 20 0 0 cm /Im0 Do Q"));
        document.Internals.AddObject(appearance);
        var acroForm = (PdfDictionary)((PdfReference)document.Internals.Catalog.Elements["/AcroForm"]).Value;
        var field = (PdfDictionary)((PdfReference)acroForm.Elements.GetArray("/Fields")!.Elements[0]).Value;
        field.Elements.SetName("/FT", "/Btn");
        // Bit 17 of /Ff, 65536, marks the button as a push button.
        field.Elements.SetInteger("/Ff", 1 << 16);
        // Drops the empty text value left by Form.
        field.Elements.Remove("/V");
        field.Elements["/AP"] = new PdfDictionary(document) { Elements = { ["/N"] = appearance.Reference } };
        var stream = new MemoryStream();
        document.Save(stream, false);
        return stream.ToArray();
    }

    public static string DataUrl(byte[] pdf) => "data:application/pdf;base64," + Convert.ToBase64String(pdf);

    /// <summary>
    /// The value of a field of a PDF, read with PDFsharp.
    /// </summary>
    public static string FieldValue(byte[] pdf, string name)
    {
        using var document = PdfSharp.Pdf.IO.PdfReader.Open(new MemoryStream(pdf), PdfSharp.Pdf.IO.PdfDocumentOpenMode.Import);
        // Expects the catalog to have an AcroForm with a /Fields array whose entries are
        // references, as Form writes it.
        var fields = document.Internals.Catalog.Elements.GetDictionary("/AcroForm")!.Elements.GetArray("/Fields")!;
        foreach (var item in fields.Elements)
        {
            var field = (PdfDictionary)((PdfReference)item).Value;
            // Returns the /V of the first field whose /T matches, or null when no field has that
            // name.
            if (field.Elements.GetString("/T") == name)
                return field.Elements.GetString("/V");
        }
        return null;
    }
}
