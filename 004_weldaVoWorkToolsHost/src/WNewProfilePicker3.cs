/*
 * Builds the new-profile picker through the base constructor, then disposes that picker if it is
 * disposable and swaps in one made by CreateNewProfilePicker3 over the same server list and
 * current session.
 */
using weldaVo.IWInterfaces;
using System;

namespace weldaVo.Work.Tools.Host
{
    public class WNewProfilePicker3 : WNewProfilePicker2
    {
        public WNewProfilePicker3(IWHostSession2 session) : base(session)
        {
            if (session == null)
                throw new ArgumentNullException(nameof(session));

            Initialize();
        }

        public WNewProfilePicker3(IWHostSession2[] sessions) : base(sessions)
        {
            Initialize();
        }

        private void Initialize()
        {
            // Destroy it
            (Picker as IDisposable)?.Dispose();

            // recreate it
            Picker = WPickerFactory.CreateNewProfilePicker3(PickerServers);
        }
    }
}
