/*
 * Numeric codes for evaluating arithmetic expressions: error results, operator kinds and the
 * element record that QueueElement stores.
 */
namespace NorlaRia
{
    public enum ERR_TYPE        // 错误的类型。//
    {
        /// <summary>
        /// The members after this one count up from 0, so ERR_VARIABLE_NAME_TOO_LONG is 11.
        /// </summary>
        ERR_NO_ERROR = 0,             // 没有错误。//
        ERR_EXPRESSION_TOO_LONG,      // 字符串太长。//
        ERR_MISS_OPERAND,             // 操作数丢失。//
        ERR_MISS_OPERATOR,            // 操作符丢失。//
        ERR_MISS_LEFT_PARENTHESIS,    // 左括弧丢失。//
        ERR_MISS_RIGHT_PARAENTHESIS,  // 右括弧丢失。//
        ERR_DEVIDE_BY_ZERO,           // 除数为零。//
        ERR_UNKNOWN_OPERATOR,         // 不可识别的操作符。//
        ERR_INVALID_OPERATOR,         // 错误的操作符。//
        ERR_UNKNOWN_ERROR,            //其他错误
        ERR_TOO_MANY_VARIABLES,       // 变量太多
        ERR_VARIABLE_NAME_TOO_LONG    // 变量名称太长
    }

    internal enum OPTR_TYPE     // 操作符的种类。//
    {
        /// <summary>
        /// The values are explicit and out of order: OPTR_POSITIVE follows at 42, and OPTR_SUBTRACT
        /// through OPTR_POWER follow OPTR_ADD as 22 to 25.
        /// </summary>
        OPTR_MINUS = 41,         // 负号。//
        OPTR_POSITIVE,           // 正号。//
        OPTR_ADD = 21,           // 加法运算。//
        OPTR_SUBTRACT,            // 减法运算。//
        OPTR_MULTIPLY,            // 乘法运算。//
        OPTR_DIVIDE,              // 除法运算。//
        OPTR_POWER,               // 乘方运算。//
        OPTR_LEFT_PARENTHESIS = 20,// 左括弧。//
        OPTR_RIGHT_PARENTHESIS = 40 // 右括弧。//
    }

    /// <summary>
    /// A value type, so storing, copying or returning it copies all four fields.
    /// </summary>
    public struct element
    {
        public int type;
        public int icp;
        public int isp;
        public double value;
    }

}
