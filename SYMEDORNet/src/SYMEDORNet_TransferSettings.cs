/// <summary>
/// How a project is transferred to the controller.
/// </summary>
public enum SYMEDORNet_TransferMode
{
    Consistent,
    ChangeInRun,
    Reboot,
    InitialTransfer
}

/// <summary>
/// Which installations on the controller are allowed beyond a plain update.
/// </summary>
public enum SYMEDORNet_InstallationRestriction
{
    AllowInitialTransfer,
    AllowPartitioning
}

/// <summary>
/// The native transfer settings that SYMEDORNet_SettingsHelper reads through a pointer.
/// </summary>
public struct SYMEDORNet_TransferSettings
{
    public bool allow_downgrade;
    public bool ignore_version;
    public bool create_complete_update_module;
    public bool execute_exit_init;
    public bool keep_pv_values;
    public SYMEDORNet_TransferMode transfer_mode;
    public SYMEDORNet_InstallationRestriction installation_restriction;
    public bool try_to_boot_in_run_mode;
}
