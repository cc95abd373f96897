/*
 * Lists the database kinds a caller can select, numbered from 1.
 */
namespace NorlaRia.EVNORA
{
    /// <summary>
    /// 枚举  DataBaseType, 获取数据库的类型
    /// </summary>
    public enum DataBaseType
    {
        EXCEL = 1,
        SQL2005 = 2,
        ACCESS = 3
    }


}
