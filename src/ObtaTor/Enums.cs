/*
 * Named option sets for receive mode, log state, send status and machine type.
 */
namespace ObtaTor
{
    public enum BTRecieve { standard, xModem }

    public enum LogStatus { NewLog, Stopped, Resumed, Restarted }

    public enum STATUS { SENDING, EOT_SENT, IDLE }

    public enum Versatile_MachineTypes
    {
        Articulated,
        Fixed
    }

}
