/*
 * Turns each JSON message from the front end into a controller call, chosen by its response field.
 * Ready opens the controller's stored path. The save variants pass the data string on. SaveOnExit
 * saves only when data is present, then force-closes. Email decodes the PDF and always reports the
 * mail client closed. Any exception, including malformed JSON, is logged and swallowed, so the
 * front end hears nothing back apart from the cancel and closed notices.
 */
using System;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Windows.Forms;
using Welvitor;

namespace CaldaTra
{
    /// <summary>
    /// Dispatches the front end's requests, {"response":"save","name":"a.pdf","data":"data:application/pdf;base64,..."},
    /// to the controller.
    /// </summary>
    public class MessageHandler
    {
        private struct MessageFromFrontEnd
        {
            [JsonPropertyName("response")]
            public string Response { get; set; }

            [JsonPropertyName("name")]
            public string Name { get; set; }

            [JsonPropertyName("data")]
            public string Data { get; set; }
        }

        private readonly IGuiController controller;

        public MessageHandler(IGuiController controller)
        {
            this.controller = controller;
        }

        public void HandleMessage(string json)
        {
            try
            {
                // Missing keys leave their properties null. A null Response matches no case and is
                // logged as unknown.
                var message = JsonSerializer.Deserialize<MessageFromFrontEnd>(json);
                Logger.Log(Logger.Level.Info, $"Message from Front-End: {message.Response}");
                switch (message.Response)
                {
                    case Constants.Ready:
                        controller.Open(controller.PathToOpen);
                        break;
                    case Constants.Save:
                        controller.Save(message.Data);
                        break;
                    case Constants.SaveAs:
                    case Constants.Flatten:
                        // Flatten shares the Save As path. Only a dialog not closed with OK sends
                        // SaveCancelled back, echoing the message's name.
                        if (controller.SaveAs(message.Data).DialogResult != DialogResult.OK)
                            controller.SendMessageToFrontEnd(Constants.SaveCancelled, message.Name, "");
                        break;
                    case Constants.SaveOnExit:
                        // Empty data: the document has no changes to keep.
                        if (!string.IsNullOrEmpty(message.Data))
                            controller.Save(message.Data);
                        // Runs whether or not anything was saved, so the window closes either way.
                        controller.ForceClose();
                        break;
                    case Constants.Email:
                        try
                        {
                            // The data-URL prefix is stripped before decoding. Null or non-Base64
                            // data throws here, before the mail client is reached.
                            controller.OpenInEmailClient(Convert.FromBase64String(message.Data.Replace(Constants.PdfDataPrefix, "")));
                        }
                        finally
                        {
                            // Runs even when decoding or the mail client fails, so the front end
                            // is never left waiting. The exception then reaches the outer catch.
                            controller.SendMessageToFrontEnd(Constants.EmailClientClosed, message.Name, "");
                        }
                        break;
                    default:
                        Logger.Log(Logger.Level.Error, $"Unknown message from Front-End: {message.Response}");
                        break;
                }
            }
            catch (Exception e)
            {
                Logger.Log(Logger.Level.Error, $"Handling message from Front-End failed: {e.Message}");
            }
        }
    }
}
