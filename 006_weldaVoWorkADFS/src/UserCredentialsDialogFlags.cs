/*
 * Bit flags for the Windows credentials dialog, combinable with |, with Default bundling a common
 * set.
 */
using System;

namespace weldaVo.Work.ADFS
{
    /// <summary>
    /// CREDUI_FLAGS of the Windows credentials dialog (CredUIPromptForCredentials).
    /// </summary>
    [Flags]
    public enum UserCredentialsDialogFlags
    {
        /// <summary>
        /// Generic credentials, save checkbox, always show UI and expect confirmation: 0x40000 |
        /// 0x40 | 0x80 | 0x20000 = 0x600C0.
        /// </summary>
        Default = GenericCredentials | ShowSaveCheckbox | AlwaysShowUi | ExpectConfirmation,
        None = 0x0,
        IncorrectPassword = 0x1,
        DoNotPersist = 0x2,
        RequestAdministrator = 0x4,
        ExcludesCertificates = 0x8,
        RequireCertificate = 0x10,
        ShowSaveCheckbox = 0x40,
        AlwaysShowUi = 0x80,
        RequireSmartCard = 0x100,
        PasswordOnlyOk = 0x200,
        ValidateUsername = 0x400,
        CompleteUserName = 0x800,
        Persist = 0x1000,
        ServerCredential = 0x4000,
        ExpectConfirmation = 0x20000,
        GenericCredentials = 0x40000,
        UsernameTargetCredentials = 0x80000,
        KeepUsername = 0x100000
    }
}
