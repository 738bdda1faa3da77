/*
 * Builds the multi-session location picker through the base constructor, then disposes that picker
 * if it is disposable and replaces it with one made by CreateLocationPicker3 over the same server
 * list.
 */
using weldaVo.IWInterfaces;
using System;

namespace weldaVo.Work.Tools.Host
{
    public class WLocationPicker3 : WLocationPicker2
    {
        public WLocationPicker3(IWHostSession2 session) : base(session)
        {
            Initialize();
        }

        public WLocationPicker3(IWHostSession2[] sessions) : base(sessions)
        {
            Initialize();
        }

        private void Initialize()
        {
            // destroy old one
            (Picker as IDisposable)?.Dispose();

            Picker = WPickerFactory.CreateLocationPicker3(PickerServers);
        }
    }
}
