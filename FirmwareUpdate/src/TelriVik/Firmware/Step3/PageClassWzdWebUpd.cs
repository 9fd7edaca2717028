/*
 * The page numbers of the Step3 pages as the undo manager registers them (WzdCtrlManagerUndo): the Step3 end
 * page follows the rollback page (22). Only the member its callers use.
 */
namespace TelriVik.Firmware.Step3
{
    internal enum PageClassWzdWebUpd
    {
        EndSunny = 23
    }
}
