// Stand-in for Volo.Abp.Authorization (ABP is not served here): the refusal of a policy.
namespace Volo.Abp.Authorization;

public class AbpAuthorizationException : AbpException
{
    public AbpAuthorizationException(string message) : base(message)
    {
    }
}
