// Stand-in for the native host's types that Security only points to or takes as values, and for
// Win32's SYSTEMTIME. The native objects have no fields here: nothing managed reads them.
namespace Identity.Native.Services
{
    public struct ManagedInterop { }
    public struct IdentityServices { }
}

namespace Identity.Native.Interfaces
{
    public struct IProductCallback { }
    public struct IContentProvider { }
    public struct IAuthenticationEvents { }
    public struct IUnlocker { }
    public struct ITrialManager { }
    public struct IUserActions { }
}

namespace Identity.Native.Model
{
    public enum LoggingLevel { Critical, Error, Warning, Information, Verbose }
    public enum ServerEnum { Production, Staging, Development }
    public enum TokenEnum { None, AccessToken, RefreshToken }
    public enum WindowEnum { None, SignIn, CreateAccount, ForgotPassword, AccountInfo, SignOut }
}

public struct _SYSTEMTIME
{
    public ushort wYear;
    public ushort wMonth;
    public ushort wDayOfWeek;
    public ushort wDay;
    public ushort wHour;
    public ushort wMinute;
    public ushort wSecond;
    public ushort wMilliseconds;
}
