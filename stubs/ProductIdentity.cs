// Stand-in for the product's managed identity library: only the types and members that Security
// calls or implements. Its windows, sign-in and server calls are not rebuilt.
using System;
using System.Threading.Tasks;
using System.Windows.Media;
using Identity.Product.Services.Model;

namespace Identity.Product.UI.Interfaces
{
    public interface IContent
    {
        string Headline { get; set; }
        string BodyText { get; set; }
        ImageSource Image { get; set; }
    }

    public interface IContentProvider { }
    public interface IUnlocker { }
    public interface ITrialManager { }
    public interface IUserAction { }
    public interface IAccountListener { }
    public interface IWindow { }

    public enum WindowType { }

    public interface IWindowFactory
    {
        IWindow GetWindow(WindowType type);
    }
}

namespace Identity.Product.UI
{
    public static class Helpers
    {
        /// <summary>
        /// Registers the pack URI scheme once, so that pack://application:,,,/ URIs parse.
        /// </summary>
        public static void InitializePackScheme()
        {
            if (!UriParser.IsKnownScheme("pack"))
            {
                UriParser.Register(new GenericUriParser(GenericUriParserOptions.GenericAuthority), "pack", -1);
            }
        }
    }
}

namespace Identity.Product.Services
{
    public interface IProductCallback { }

    public class AccountController
    {
        public enum ServerEnum { Production, Staging, Development }
        public enum TokenEnum { None, AccessToken, RefreshToken }
        public enum WindowEnum { None, SignIn, CreateAccount, ForgotPassword, AccountInfo, SignOut }
    }
}

namespace Identity.Product.Services.Interfaces
{
    public interface IServerAccess
    {
        bool Available();
        Task<Token> GetTokenAsync(UserProfile profile);
        Task<Token> GetTokenAsync(string authcode, Uri redirectUri, string codeVerifier);
        Task<User> GetUserAsync(UserProfile profile);
        Task<Survey> GetSurveyAsync(ProductData product, UserProfile profile);
        Task<bool> SendSurveyAsync(ProductData product, UserProfile profile, bool optUserIntoEmailMarketing);
        void GetAccessToken(UserProfile profile);
    }
}

namespace Identity.Product.Services.Model
{
    public class Token { }
    public class UserProfile { }
    public class User { }
    public class Survey { }
    public class ProductData { }
}
