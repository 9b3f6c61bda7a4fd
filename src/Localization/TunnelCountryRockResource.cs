/*
 * An empty class with no members of its own.
 */
namespace Zalvotia.Ics.TunnelCountryRock.Localization;

public class TunnelCountryRockResource
{
}
