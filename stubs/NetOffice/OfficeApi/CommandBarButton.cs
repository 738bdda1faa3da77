// Stand-in for the NetOffice Office wrapper (NetOffice.OfficeApi.CommandBarButton); Office is the host program, state is kept in memory.
using NetOffice.OfficeApi.Enums;

namespace NetOffice.OfficeApi
{
    public delegate void CommandBarButton_ClickEventHandler(CommandBarButton Ctrl, ref bool CancelDefault);

    public partial class CommandBarButton : CommandBarControl
    {
        public CommandBarButton() { }

        public CommandBarButton(NetOffice.ICOMObject parentObject, object comProxy) : base(parentObject, comProxy) { }

        public MsoButtonStyle Style { get; set; }

        public stdole.Picture Picture { get; set; }

        public stdole.Picture Mask { get; set; }

        public event CommandBarButton_ClickEventHandler ClickEvent;

        /// <summary>What the host does when the user clicks the button.</summary>
        public bool Click()
        {
            bool cancelDefault = false;
            var handler = ClickEvent;
            if (handler != null)
                handler(this, ref cancelDefault);
            return cancelDefault;
        }
    }
}
