/*
 * Builds file-open, location, save-as and new-version pickers over one or more host sessions. For
 * the first three kinds, the session and server-list entry points read the native file picker
 * setting. When it is off they build a legacy form by reflection through IWorkActivator, passing
 * the picker URL, the auth token and the server list. When it is on they call the matching method
 * ending in 3, which builds a FilePickerWindow and a presenter. Each builder calls SnapConnect on
 * the session it uses before building, and a server list must not mix IWHostSession and
 * IWHostSession2 sessions.
 */
using System;
using System.Linq;
using weldaVo.IWInterfaces;
using weldaVo.iwORConstants;
using weldaVo.Utilities;

using FilePickerView = weldaVo.iwFilePicker.FilePickerWindow;
using FilePOpenPresenter = weldaVo.iwFilePicker.FilePickerOpenPresenter;
using FilePickerBrowsePresenter = weldaVo.iwFilePicker.FilePickerBrowsePresenter;
using FilePickerSavePresenter = weldaVo.iwFilePicker.FilePickerSavePresenter;
using weldaVo.iwForms;

namespace weldaVo.Work.Tools.Host {
    public static class WPickerFactory {

        private const string MIXED_SESSIONS_WARNING = "mixing IWHostSession and IWHostSession2 is not supported";

        public static IWFilePicker CreateFilePicker(IWHostSession session) {
            // When the setting is on, the single session is wrapped through
            // WHostFactory.CreatePickerServerList before reaching the list-based builder.
            if (!weldaVo.iwCommands.Utilities.GetToUseNativeFilePicker()) {
                return CreatePickerNullServerList<iwFileOpenForm>(session) as IWFilePicker;
            }
            return CreateFilePicker3(WHostFactory.CreatePickerServerList(new IWHostSession[] { session }));
        }

        public static IWFilePicker CreateFilePicker(IWPickerServerList servers) {
            if (!weldaVo.iwCommands.Utilities.GetToUseNativeFilePicker()) {
                return CreatePicker<iwFileOpenForm>(servers) as IWFilePicker;
            }
            return CreateFilePicker3(servers);
        }

        public static IWFilePicker CreateFilePicker3(IWPickerServerList servers) {
            if (servers == null) {
                throw new ArgumentNullException("servers");
            }

            // The mixed check runs before SnapConnect, so a rejected list triggers no connection
            // work.
            if (IsMixedSessions(servers)) {
                throw new NotSupportedException(MIXED_SESSIONS_WARNING);
            }

            // Only the current session is refreshed; the other sessions in the list are handed to
            // the presenter as they are.
            servers.CurrentSession.SnapConnect();

            var weldaVoServers = new iwObjects.WWeldaVoServers();
            // Sessions that are not IWWeldaVoServer are skipped without error, so the presenter
            // may see fewer servers than the list holds.
            foreach (var session in servers.Sessions) {
                var weldaVoServer = session as IWWeldaVoServer;
                if (weldaVoServer != null) {
                    weldaVoServers.Add(weldaVoServer);
                }
            }

            var filePickerView = FilePickerView.CreateInstance();
            // A current session that is not IWWeldaVoServer reaches the presenter as null through
            // the as cast. PickerType.Open is cast to the form-type enum that the presenter takes.
            var filePickerPresenter = FilePOpenPresenter.CreateInstance(filePickerView, servers.CurrentSession as IWWeldaVoServer, weldaVoServers, (IWEnumFormType)PickerType.Open);
            // The as cast gives null when the server list does not implement IWFormServerList.
            filePickerPresenter.ServerList = servers as IWFormServerList;
            return filePickerPresenter as IWFilePicker;
        }

        public static IWLocationPicker CreateLocationPicker(IWHostSession session) {
            if (!weldaVo.iwCommands.Utilities.GetToUseNativeFilePicker()) {
                return CreatePickerNullServerList<iwBrowseForm>(session) as IWLocationPicker;
            }
            return CreateLocationPicker3(WHostFactory.CreatePickerServerList(new IWHostSession[] { session }));
        }

        public static IWLocationPicker CreateLocationPicker(IWPickerServerList servers) {
            if (!weldaVo.iwCommands.Utilities.GetToUseNativeFilePicker()) {
                return CreatePicker<weldaVo.iwForms.iwBrowseForm>(servers) as IWLocationPicker;
            }
            return CreateLocationPicker3(servers);
        }

        public static IWLocationPicker CreateLocationPicker3(IWPickerServerList servers) {
            if (servers == null) {
                throw new ArgumentNullException("servers");
            }

            if (IsMixedSessions(servers)) {
                throw new NotSupportedException(MIXED_SESSIONS_WARNING);
            }

            servers.CurrentSession.SnapConnect();

            var weldaVoServers = new iwObjects.WWeldaVoServers();
            foreach (var session in servers.Sessions) {
                var weldaVoServer = session as IWWeldaVoServer;
                if (weldaVoServer != null) {
                    weldaVoServers.Add(weldaVoServer);
                }
            }

            var filePickerView = FilePickerView.CreateInstance();
            // The browse presenter takes no picker type, unlike the open and save presenters.
            var filePickerPresenter = FilePickerBrowsePresenter.CreateInstance(filePickerView, servers.CurrentSession as IWWeldaVoServer, weldaVoServers);
            filePickerPresenter.ServerList = servers as IWFormServerList;
            return filePickerPresenter as IWLocationPicker;
        }

        public static IWNewProfilePicker CreateNewProfilePicker(IWHostSession session) {
            if (!weldaVo.iwCommands.Utilities.GetToUseNativeFilePicker()) {
                return CreatePickerNullServerList<iwFileSaveForm>(session) as IWNewProfilePicker;
            }
            return CreateNewProfilePicker3(WHostFactory.CreatePickerServerList(new IWHostSession[] { session }));
        }

        public static IWNewProfilePicker CreateNewProfilePicker(IWPickerServerList servers) {
            if (!weldaVo.iwCommands.Utilities.GetToUseNativeFilePicker()) {
                return CreatePicker<weldaVo.iwForms.iwFileSaveForm>(servers) as IWNewProfilePicker;
            }
            return CreateNewProfilePicker3(servers);
        }

        public static IWNewProfilePicker CreateNewProfilePicker3(IWPickerServerList servers) {
            if (servers == null) {
                throw new ArgumentNullException("servers");
            }

            if (IsMixedSessions(servers)) {
                throw new NotSupportedException(MIXED_SESSIONS_WARNING);
            }

            servers.CurrentSession.SnapConnect();

            var weldaVoServers = new iwObjects.WWeldaVoServers();
            foreach (var session in servers.Sessions) {
                var weldaVoServer = session as IWWeldaVoServer;
                if (weldaVoServer != null) {
                    weldaVoServers.Add(weldaVoServer);
                }
            }

            var filePickerView = FilePickerView.CreateInstance();
            // Same flow as CreateFilePicker3, but with the save presenter and PickerType.SaveAs.
            var filePickerPresenter = FilePickerSavePresenter.CreateInstance(filePickerView, servers.CurrentSession as IWWeldaVoServer, weldaVoServers, (IWEnumFormType)PickerType.SaveAs);
            filePickerPresenter.ServerList = servers as IWFormServerList;
            return filePickerPresenter as IWNewProfilePicker;
        }

        public static IWNewVersionPicker CreateNewVersionPicker(IWHostSession session) {
            return CreateNewVersionPicker<IWNewVersionPicker>(session);
        }

        public static IWNewVersionPicker3 CreateNewVersionPicker3(IWHostSession session) {
            return CreateNewVersionPicker<IWNewVersionPicker3>(session);
        }

        /// <summary>
        /// Both new-version entry points share this method. It does not read the native picker
        /// setting and always builds iwNewVersionForm. The result is null when the created form
        /// does not implement T, because the cast uses as.
        /// </summary>
        private static T CreateNewVersionPicker<T>(IWHostSession session) where T : class, IWNewVersionPicker {
            if (session == null) {
                throw new ArgumentNullException("session");
            }

            session.SnapConnect();

            T picker;
            // An IWHostSession2 gets the three-argument constructor, with a WPickerSession copied
            // from its REST URL, token, web prefix, user ID and customer ID. Any other session
            // gets only its Url and token. These values are read after SnapConnect has run.
            var session2 = session as IWHostSession2;
            if (session2 != null) {
                var pickerSession = new WPickerSession() {
                    Token = session2.AuthToken,
                    Url = session2.RestHostUrl,
                    WebUrlPrefix = session2.WebUrlPrefix,
                    LoginUserId = session2.UserId,
                    CustomerId = session2.CustomerId,
                };
                picker = IWorkActivator.CreateInstanceWithArgs(typeof(iwNewVersionForm),
                    new object[] { session2.RestHostUrl, session.AuthToken, pickerSession }) as T;
            } else {
                picker = IWorkActivator.CreateInstanceWithArgs(typeof(iwNewVersionForm),
                    new object[] { session.Url, session.AuthToken }) as T;
            }

            return picker;
        }

        private static IWPicker CreatePickerNullServerList<T>(IWHostSession session) where T : class {
            if (session == null) {
                throw new ArgumentNullException("session");
            }

            session.SnapConnect();

            // The third argument is null here, where CreatePicker passes the server list to the
            // same three-argument form constructor.
            return IWorkActivator.CreateInstanceWithArgs(typeof(T),
                    new object[] { GetPickerUrl(session), session.AuthToken, null }) as IWPicker;
        }

        private static IWPicker CreatePicker<T>(IWPickerServerList servers) where T : class {
            if (servers == null) {
                throw new ArgumentNullException("servers");
            }

            if (IsMixedSessions(servers)) {
                throw new NotSupportedException(MIXED_SESSIONS_WARNING);
            }

            servers.CurrentSession.SnapConnect();

            // Unlike the session overloads, the legacy form receives the server list, cast to
            // IWFormServerList, as its third argument.
            return IWorkActivator.CreateInstanceWithArgs(typeof(T),
                new object[] { GetPickerUrl(servers.CurrentSession), servers.CurrentSession.AuthToken, servers as IWFormServerList }) as IWPicker;
        }

        private static string GetPickerUrl(IWHostSession session) {
            // IWHostSession2 sessions are addressed by RestHostUrl; all others fall back to Url.
            if (session is IWHostSession2) {
                return (session as IWHostSession2).RestHostUrl;
            }
            return session.Url;
        }

        private static bool IsMixedSessions(IWPickerServerList servers) {
            // A list is mixed when some but not all sessions are IWHostSession2. For three
            // sessions with one IWHostSession2, count is 1, which is neither 0 nor 3, so the list
            // is mixed. An empty list gives 0 and is not mixed.
            var count = servers.Sessions.OfType<IWHostSession2>().Count();
            return count != 0 && count != servers.Sessions.Length;
        }
    }
}
