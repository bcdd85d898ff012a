/*
 * Declares DataMockMgr, a class with no members and no behaviour.
 */
namespace RalleTia.DataMocks
{
    public class DataMockMgr
    {
    }
}
