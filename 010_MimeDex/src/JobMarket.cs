/*
 * Job market kinds; NoValue is first, so default(JobMarket) is NoValue.
 */
namespace MimeDex
{
    public enum JobMarket
    {
        NoValue,
        cargo_market,
        quick_job,
        freight_market,
        external_contracts,
        external_market
    }
}
