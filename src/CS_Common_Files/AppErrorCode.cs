/*
 * Numeric result codes shared by application operations: APP_OK is zero for success, and each
 * other value names one failure kind.
 */
namespace DRADAVAN
{
    public enum AppErrorCode {
        APP_OK = 0,
        APP_Error_NoSearchKey_QRZ = 1,
        APP_Error_NoURL = 2,
        APP_Error_NoFilename = 3,
        APP_Error_NoDocument = 4,
        APP_Error_NoUserID_QRZ = 5,
        APP_Error_NoPassword_QRZ = 6,
        APP_Error_NoSessionKey_QRZ = 7,
        APP_Error_CallsignNotFound_QRZ = 8,
        APP_Error_Exception = 9,
        APP_Error = 10,
    };
}
