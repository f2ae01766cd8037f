// Stand-in for ASP.NET Identity (not served here): the user id carried by an identity.
using System.Security.Claims;
using System.Security.Principal;

namespace Microsoft.AspNet.Identity
{
    public static class IdentityExtensions
    {
        public static string GetUserId(this IIdentity identity)
        {
            var claims = identity as ClaimsIdentity;
            var claim = claims == null ? null : claims.FindFirst(ClaimTypes.NameIdentifier);
            return claim == null ? null : claim.Value;
        }
    }
}
