/*
 * Turns one incoming JSON text into a typed request object that can then act on a connection's
 * document. CreateMessage reads the "request" field and picks the matching class by its
 * RequestName constant. It deserializes the whole text into that class with Json.NET, then asks
 * the object to check the raw JObject through VerifyMessage. IBaseMessage supplies a default check
 * and a default NeedsLock, and a class can replace either with a public method of the same
 * signature, as PagesMessage does for VerifyMessage. The caller then invokes Handle with the
 * connection state, and the returned boolean reports whether the request was carried out.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace CaldaTra
{
    public class MessageFactory
    {
        /// <summary>
        /// Returns null for an unknown request name and throws MessageParsingException when the
        /// chosen class rejects the JSON. Otherwise it returns the deserialized object.
        /// JObject.Parse throws on text that is not a JSON object.
        /// </summary>
        public static IBaseMessage? CreateMessage(string messageString)
        {
            JObject json = JObject.Parse(messageString);

            // The request value selects the class. For example, {"request":"undo"} matches
            // UndoMessage.RequestName and is deserialized as an UndoMessage.
            string messageType = json["request"].ToString();

            IBaseMessage? message = null;
            switch (messageType)
            {
                case UpdateMessage.RequestName:
                    message = JsonConvert.DeserializeObject<UpdateMessage>(messageString);
                    break;
                case OpenMessage.RequestName:
                    message = JsonConvert.DeserializeObject<OpenMessage>(messageString);
                    break;
                case SaveAsMessage.RequestName:
                    message = JsonConvert.DeserializeObject<SaveAsMessage>(messageString);
                    break;
                case SaveMessage.RequestName:
                    message = JsonConvert.DeserializeObject<SaveMessage>(messageString);
                    break;
                case CloseMessage.RequestName:
                    message = JsonConvert.DeserializeObject<CloseMessage>(messageString);
                    break;
                case UndoMessage.RequestName:
                    message = JsonConvert.DeserializeObject<UndoMessage>(messageString);
                    break;
                case RedoMessage.RequestName:
                    message = JsonConvert.DeserializeObject<RedoMessage>(messageString);
                    break;
                case EmailMessage.RequestName:
                    message = JsonConvert.DeserializeObject<EmailMessage>(messageString);
                    break;
                case SaveOnExitMessage.RequestName:
                    message = JsonConvert.DeserializeObject<SaveOnExitMessage>(messageString);
                    break;
                case ResetMessage.RequestName:
                    message = JsonConvert.DeserializeObject<ResetMessage>(messageString);
                    break;
                case PagesMessage.RequestName:
                    message = JsonConvert.DeserializeObject<PagesMessage>(messageString);
                    break;
                case MessageBoxResultMessage.RequestName:
                    message = JsonConvert.DeserializeObject<MessageBoxResultMessage>(messageString);
                    break;
                default:
                {
                    // An unknown name leaves message null, so no verification runs and null goes
                    // back to the caller.
                    Logger.Log(Logger.LogLevel.ERROR, messageType + " message unsupported");
                    break;
                }
            }

            // Verification looks at the parsed JObject rather than the deserialized object,
            // because Json.NET ignores unknown properties by default and only the raw object shows
            // extra or missing keys.
            if (message != null && !message.VerifyMessage(json)) {
                Logger.Log(Logger.LogLevel.ERROR, "Message failed verification");
                throw new XfaMessageServer.MessageParsingException();
            }

            return message;
        }
    }

    public interface IBaseMessage
    {
        /// <summary>
        /// This is the default check for requests without arguments: the object must hold "request"
        /// and nothing else. For example, {"request":"save","force":true} has two keys and fails.
        /// </summary>
        public bool VerifyMessage(JObject json)
        {
            if(!json.ContainsKey("request"))
            {
                Logger.Log(Logger.LogLevel.ERROR, "Missing request field in message");
                return false;
            }

            if(json.Count != 1)
            {
                Logger.Log(Logger.LogLevel.ERROR, $"Message field count should be 1 not {json.Count}");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Requests run under the document lock unless a class overrides this, and the classes in
        /// this file keep the default.
        /// </summary>
        public bool NeedsLock() { return true; }

        /// <summary>
        /// Carries out the request against the connection's document. A false result means it could
        /// not be done, and the caller only logs it.
        /// </summary>
        bool Handle(XfaMessageServer.ConnectionState state);
    }

    public class EmailMessage : IBaseMessage
    {
        public const string RequestName = "email";
        [JsonProperty("request")]
        public string Request = EmailMessage.RequestName;

        public bool Handle(XfaMessageServer.ConnectionState state)
        {
            // Reports success only when fetching under this request name yields a result with
            // nonzero Length.
            return state.Document.Fetch(EmailMessage.RequestName).Length != 0;
        }
    }

    public class SaveOnExitMessage : IBaseMessage
    {
        public const string RequestName = "saveonexit";
        [JsonProperty("request")]
        public string Request = SaveOnExitMessage.RequestName;

        public bool Handle(XfaMessageServer.ConnectionState state)
        {
            // Uses the same pattern as EmailMessage, keyed by "saveonexit".
            return state.Document.Fetch(SaveOnExitMessage.RequestName).Length != 0;
        }
    }

    public class SaveMessage : IBaseMessage
    {
        public const string RequestName = "save";
        [JsonProperty("request")]
        public string Request = SaveMessage.RequestName;

        public bool Handle(XfaMessageServer.ConnectionState state)
        {
            return state.Document.Fetch(SaveMessage.RequestName).Length != 0;
        }
    }

    public class CloseMessage : IBaseMessage
    {
        public const string RequestName = "close";
        [JsonProperty("request")]
        public string Request = CloseMessage.RequestName;

        public bool Handle(XfaMessageServer.ConnectionState state)
        {
            // Returns true regardless of what Close does, since its outcome is not inspected.
            state.Document.Close();
            return true;
        }
    }

    public class UndoMessage : IBaseMessage
    {
        public const string RequestName = "undo";
        [JsonProperty("request")]
        public string Request = UndoMessage.RequestName;

        public bool Handle(XfaMessageServer.ConnectionState state)
        {
            // The history's state is not checked, so this returns true even when the Undo call
            // changes nothing.
            state.Document.GetHistory().Undo();
            return true;
        }
    }

    public class RedoMessage : IBaseMessage
    {
        public const string RequestName = "redo";
        [JsonProperty("request")]
        public string Request = RedoMessage.RequestName;

        public bool Handle(XfaMessageServer.ConnectionState state)
        {
            state.Document.GetHistory().Redo();
            return true;
        }
    }

    public class ResetMessage : IBaseMessage
    {
        public const string RequestName = "reset";
        [JsonProperty("request")]
        public string Request = ResetMessage.RequestName;

        public bool Handle(XfaMessageServer.ConnectionState state)
        {
            state.Document.Reset();
            return true;
        }
    }

    /// <summary>
    /// Asks for a range of pages. Both numbers arrive as strings and are converted only in Handle.
    /// </summary>
    public class PagesMessage : IBaseMessage
    {
        public const string RequestName = "pages";
        [JsonProperty("request")]
        public string Request = PagesMessage.RequestName;

        [JsonProperty("firstPage")]
        public string FirstPage;

        [JsonProperty("numPages")]
        public string NumPages;

        public bool VerifyMessage(JObject json)
        {
            // The count check comes first, so a three-key message passes only if its keys are
            // exactly request, firstPage and numPages. For example, {request, firstPage,
            // pageCount} passes the count and then fails at numPages.
            if (json.Count != 3)
            {
                Logger.Log(Logger.LogLevel.ERROR, $"{RequestName} should have 3 not {json.Count} fields!");
                return false;
            }

            if (!json.ContainsKey("request"))
            {
                Logger.Log(Logger.LogLevel.ERROR, "Missing request field in Pages message");
                return false;
            }

            if (!json.ContainsKey("firstPage"))
            {
                Logger.Log(Logger.LogLevel.ERROR, "Missing firstPage field in Pages message");
                return false;
            }

            if (!json.ContainsKey("numPages"))
            {
                Logger.Log(Logger.LogLevel.ERROR, "Missing numPages field in Pages message");
                return false;
            }

            return true;
        }

        public bool Handle(XfaMessageServer.ConnectionState state)
        {
            // Both values must parse as int. FirstPage "2" with NumPages "3" calls RequestPages(2,
            // 3), while "two" is logged and returns false. && short-circuits, so NumPages is not
            // parsed when FirstPage fails. No range check happens here, so zero or negative values
            // pass through.
            if(int.TryParse(FirstPage, out int firstPage) && int.TryParse(NumPages, out int numPages))
            {
                state.Document.RequestPages(firstPage, numPages);
                return true;
            }
            else
            {
                Logger.Log(Logger.LogLevel.ERROR, "Cannot parse page request arguments.");
                return false;
            }
        }
    }

    /// <summary>
    /// Describes a shape with two optional string properties, "response" and "data", and nothing in
    /// this file fills it.
    /// </summary>
    public class GenericResponseMessage
    {
        [JsonProperty("response")]
        public string? Response;
        [JsonProperty("data")]
        public string? Data;
    }
}
