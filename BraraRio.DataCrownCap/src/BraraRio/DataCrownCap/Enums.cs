/*
 * Numbered codes for two database systems and three transaction steps.
 */
namespace BraraRio.DataCrownCap
{
    public enum DataSystems
    {
        SQLServer = 1,
        Access = 2
    }

    public enum Transactions
    {
        Start = 0,
        Commit = 1,
        Rollback = 2
    }
}
