/*
 * Builds the multi-session file picker through the base constructor, then disposes that picker if
 * it is disposable and replaces it with one made by CreateFilePicker3 over the same server list.
 */
using weldaVo.IWInterfaces;
using System;

namespace weldaVo.Work.Tools.Host
{
    public class WFilePicker3 : WFilePicker2
    {
        public WFilePicker3(IWHostSession2 session) : base(session)
        {
            Initialize();
        }

        public WFilePicker3(IWHostSession2[] sessions) : base(sessions)
        {
            Initialize();
        }

        private void Initialize()
        {
            // Destroy the old one
            (Picker as IDisposable)?.Dispose();

            // Recreate it
            Picker = WPickerFactory.CreateFilePicker3(PickerServers);
        }
    }
}
