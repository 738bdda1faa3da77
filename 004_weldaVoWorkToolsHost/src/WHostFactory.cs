/*
 * Builds host sessions, HTTP requesters and picker server lists through public static delegates. A
 * caller can reassign any delegate, and every later call then builds what the replacement returns.
 * The session builders vary in three ways: with or without a server URL, plain or cacheable under
 * a Guid cookie, and with or without a registered client ID and extension ID. Builders that take
 * IDs check them before construction, so no session comes back holding a null or empty ID.
 */
using System;
using weldaVo.IWInterfaces;
using weldaVo.Work.Tools.Host.Requesters;

namespace weldaVo.Work.Tools.Host {
    public class WHostFactory {

        /// <summary>
        /// Builds a session with no server URL, so its RestBaseUri and Domain return null until a
        /// successful connect stores a URL.
        /// </summary>
        public static Func<IWHostSession> CreateEmptySession = () => { return new WHostSession(); };
        /// <summary>
        /// The WHostSession constructor throws ArgumentOutOfRangeException unless the URL is a
        /// well-formed absolute URI, so a bad URL fails here rather than at connect time.
        /// </summary>
        public static Func<string, IWHostSession> CreateSession = (serverUrl) => { return new WHostSession(serverUrl); };

        /// <summary>
        /// A new requester is built on every call, so two calls give two requesters over the same
        /// session.
        /// </summary>
        public static Func<IWHttpSession, IWHttpRequester> CreateHttpRequester = (session) => { return new WHttpRequester(session); };
        /// <summary>
        /// WPickerFactory calls this delegate to wrap a single session into a one-element list, so
        /// replacing it also changes what the session-based picker overloads receive.
        /// </summary>
        public static Func<IWHostSession[], IWPickerServerList> CreatePickerServerList = 
            (sessions) => { return new WPickerServerList(sessions); };

        public static Func<IWHostSession2> CreateEmptySession2 = () => { return new WHostSession2(); };

        /// <summary>
        /// The Guid cookie goes to the constructor unchecked; only the builders taking IDs validate
        /// their input.
        /// </summary>
        public static Func<System.Guid, IWHostSession2> CreateEmptyCacheableSession =
            (cookie) => { return new WCacheableHostSession(cookie); };

        public static Func<string, IWHostSession2> CreateEmptyOAuth2Session =
            (registeredClientID) => {
                // string.IsNullOrEmpty makes an empty ID fail exactly like null, both with
                // ArgumentNullException; an ID made only of spaces passes.
                if (string.IsNullOrEmpty(registeredClientID)) {
                    throw new ArgumentNullException("registeredClientID");
                }
                return new WHostSession2() { RegisteredClientID = registeredClientID };
            };

        /// <summary>
        /// The IDs are checked in order, so when both are missing the exception names
        /// registeredClientID.
        /// </summary>
        public static Func<string, string, IWHostSession2> CreateEmptyOAuth2SessionWithExtensionID =
            (registeredClientID, registeredExtensionID) => {
                if (string.IsNullOrEmpty(registeredClientID)) {
                    throw new ArgumentNullException("registeredClientID");
                }
                if (string.IsNullOrEmpty(registeredExtensionID)) {
                    throw new ArgumentNullException("registeredExtensionID");
                }
                return new WHostSession2() {
                    RegisteredClientID = registeredClientID,
                    RegisteredExtensionID = registeredExtensionID
                };
            };

        public static Func<System.Guid, string, IWHostSession2> CreateEmptyOAuth2CacheableSession =
            (cookie, registeredClientID) => {
                if (string.IsNullOrEmpty(registeredClientID)) {
                    throw new ArgumentNullException("registeredClientID");
                }
                return new WCacheableHostSession(cookie) { RegisteredClientID = registeredClientID };
            };

        public static Func<System.Guid, string, string, IWHostSession2> CreateEmptyOAuth2CacheableSessionWithExtensionID =
            (cookie, registeredClientID, registeredExtensionID) => {
                if (string.IsNullOrEmpty(registeredClientID)) {
                    throw new ArgumentNullException("registeredClientID");
                }
                if (string.IsNullOrEmpty(registeredExtensionID)) {
                    throw new ArgumentNullException("registeredExtensionID");
                }
                return new WCacheableHostSession(cookie) {
                    RegisteredClientID = registeredClientID,
                    RegisteredExtensionID = registeredExtensionID
                };
            };

        /// <summary>
        /// The native file picker setting chooses the session class: off gives WHostSession2, on
        /// gives WHostSession3, both typed as IWHostSession2. The setting is read on each call, so
        /// a change applies to the next session built.
        /// </summary>
        public static Func<string, IWHostSession2> CreateSession2 = (serverUrl) => {
            if (!weldaVo.iwCommands.Utilities.GetToUseNativeFilePicker()) {
                return new WHostSession2(serverUrl);
            }

            return new WHostSession3(serverUrl);
        };

        public static Func<string, string, IWHostSession2> CreateOAuth2Session = (serverUrl, registeredClientID) => {
            if (string.IsNullOrEmpty(registeredClientID)) {
                throw new ArgumentNullException("registeredClientID");
            }

            // Same class choice as CreateSession2; the client ID is assigned by the object
            // initializer only after the constructor has run.
            if (!weldaVo.iwCommands.Utilities.GetToUseNativeFilePicker()) {
                return new WHostSession2(serverUrl) {
                    RegisteredClientID = registeredClientID
                };
            }

            return new WHostSession3(serverUrl) {
                RegisteredClientID = registeredClientID
            };
        };

        /// <summary>
        /// Unlike CreateOAuth2Session, this builder does not read the native picker setting and
        /// returns WHostSession2 whatever its value.
        /// </summary>
        public static Func<string, string, string, IWHostSession2> CreateOAuth2SessionWithExtensionID =
            (serverUrl, registeredClientID, registeredExtensionID) => {
                if (string.IsNullOrEmpty(registeredClientID)) {
                    throw new ArgumentNullException("registeredClientID");
                }
                if (string.IsNullOrEmpty(registeredExtensionID)) {
                    throw new ArgumentNullException("registeredExtensionID");
                }
                return new WHostSession2(serverUrl) {
                    RegisteredClientID = registeredClientID,
                    RegisteredExtensionID = registeredExtensionID
                };
            };

        public static Func<System.Guid, string, IWHostSession2> CreateCacheableSession = 
            (cookie, serverUrl) => { return new WCacheableHostSession(cookie, serverUrl); };

        public static Func<System.Guid, string, string, IWHostSession2> CreateOAuth2CacheableSession =
            (cookie, serverUrl, registeredClientID) => {
                if (string.IsNullOrEmpty(registeredClientID)) {
                    throw new ArgumentNullException("registeredClientID");
                }
                return new WCacheableHostSession(cookie, serverUrl) {
                    RegisteredClientID = registeredClientID
                };
            };

        public static Func<System.Guid, string, string, string, IWHostSession2> CreateOAuth2CacheableSessionWithExtensionID =
            (cookie, serverUrl, registeredClientID, registeredExtensionID) => {
                if (string.IsNullOrEmpty(registeredClientID)) {
                    throw new ArgumentNullException("registeredClientID");
                }
                if (string.IsNullOrEmpty(registeredExtensionID)) {
                    throw new ArgumentNullException("registeredExtensionID");
                }
                return new WCacheableHostSession(cookie, serverUrl) {
                    RegisteredClientID = registeredClientID,
                    RegisteredExtensionID = registeredExtensionID
                };
            };

        /// <summary>
        /// The builders from here on are settable properties rather than fields, and they always
        /// yield WHostSession3 or WCacheableHostSession3 without reading the native picker setting.
        /// </summary>
        public static Func<string, string, IWHostSession2> CreateOAuth2Session3 { get; set; } = (serverUrl, registeredClientId) => {
            if (string.IsNullOrEmpty(registeredClientId)) {
                throw new ArgumentNullException("registeredClientId");
            }

            return new WHostSession3(serverUrl) {
                RegisteredClientID = registeredClientId
            };
        };

        public static Func<string, string, string, IWHostSession2> CreateOAuth2Session3WithExtensionID { get; set; } =
            (serverUrl, registeredClientID, registeredExtensionID) => {
                if (string.IsNullOrEmpty(registeredClientID)) {
                    throw new ArgumentNullException("registeredClientID");
                }
                if (string.IsNullOrEmpty(registeredExtensionID)) {
                    throw new ArgumentNullException("registeredExtensionID");
                }
                return new WHostSession3(serverUrl) {
                    RegisteredClientID = registeredClientID,
                    RegisteredExtensionID = registeredExtensionID
                };
            };

        /// <summary>
        /// Cacheable counterpart of CreateOAuth2Session3: the cookie and URL go to the
        /// WCacheableHostSession3 constructor, and the client ID is set afterwards.
        /// </summary>
        public static Func<System.Guid, string, string, IWHostSession2> CreateOAuth2CacheableSession3 { get; set; } =
            (cookie, serverUrl, registeredClientID) => {
                if (string.IsNullOrEmpty(registeredClientID)) {
                    throw new ArgumentNullException("registeredClientID");
                }

                return new WCacheableHostSession3(cookie, serverUrl) {
                    RegisteredClientID = registeredClientID
                };
            };

        public static Func<System.Guid, string, string, string, IWHostSession2> CreateOAuth2CacheableSession3WithExtensionID { get; set; } =
            (cookie, serverUrl, registeredClientID, registeredExtensionID) => {
                if (string.IsNullOrEmpty(registeredClientID)) {
                    throw new ArgumentNullException("registeredClientID");
                }
                if (string.IsNullOrEmpty(registeredExtensionID)) {
                    throw new ArgumentNullException("registeredExtensionID");
                }
                return new WCacheableHostSession3(cookie, serverUrl) {
                    RegisteredClientID = registeredClientID,
                    RegisteredExtensionID = registeredExtensionID
                };
            };
    }
}
