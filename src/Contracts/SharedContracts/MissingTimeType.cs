/*
 * The two absence kinds GetMissingTimes reports for each missing time.
 */
namespace SYRATO.Jps2Access.Contracts.SharedContracts
{
    public enum MissingTimeType
    {
        Vacation,
        DoctorAppointment
    }
}
