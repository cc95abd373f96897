/*
 * Parses a formula, turns it into postfix order and evaluates it with variable values supplied by
 * the caller. Input resets all state, filters the text, splits it into tokens (Construe) and
 * orders them into the postfix queue PO using in-stack and incoming priorities (Conversion). The
 * caller then sets variable values with Assign and calls Compute, which evaluates PO on a value
 * stack; GetResult returns the value. Because Input clears Vars, Assign must come after Input.
 * Each token's type code says what it is: 0 number, 1–15 variable, 20 '(', 21–25 binary operator,
 * 40 ')', 41/42 unary minus/plus, and 51–67 function.
 */
using System;

namespace NorlaRia
{
    public class QCalc
    {
        /// <summary>
        /// Input rejects formulas longer than 500 characters, checked before filtering. Only 15
        /// distinct variables are allowed, matching the size of Vars and VarName.
        /// </summary>
        private const int MaxLength_of_Expression = 500;
        private const int MaxLength_of_VariableName = 30;
        private const int MaxNumber_of_Variable = 15;

        private double Result;
        private string Expression;
        private ERR_TYPE nErrorID;
        private int nErrorLineNo;
        private int VarCount;
        /// <summary>
        /// Vars[k] holds the value of the variable whose type code is k+1; VarName[k] holds its
        /// name, in order of first appearance in the formula.
        /// </summary>
        private double[] Vars = new double[MaxNumber_of_Variable];
        private string[] VarName = new string[MaxNumber_of_Variable];
        /// <summary>
        /// Postfix token queue written by Conversion and read by Compute.
        /// </summary>
        private QueueElement PO = new QueueElement();

        /// <summary>
        /// 构造函数
        /// </summary>
        public QCalc()
        {
            Clear();
        }

        #region 静态函数

        private static double cot(double n)
        {
            // Double division: COT(0) gives infinity rather than an error.
            return 1 / Math.Tan(n);
        }
        #endregion

        #region 私有函数
        private void Error(ERR_TYPE err, int lineno)
        {
            nErrorID = err;
            nErrorLineNo = lineno;
        }
        #endregion

        #region 公有函数

        /// <summary>
        /// Resets the parsed formula, the result, the error state and every variable name and
        /// value, and also empties PO.
        /// </summary>
        public void Clear()
        {
            PO.Clear();
            Result = 0.0;
            nErrorID = ERR_TYPE.ERR_NO_ERROR;
            VarCount = 0;
            Expression = "";
            for (int i = 0; i < MaxNumber_of_Variable; i++)
            {
                VarName[i] = "";
                Vars[i] = 0.0;
            }
        }

        /// <summary>
        /// 获取错误信息
        /// </summary>
        public string GetErrorMessage(int errid)
        {
            // Indices 0 to 11 map to the messages in order; any other value gives the last entry.
            string[] buf = new string[]{
            "no errors",
            "expression too long",
            "missing operand",
            "missing operator",
            "missing left parenthesis",
            "missing right paraenthesis",
            "devide by zero",
            "unknown operator",
            "invalid operator",
            "unknown error",
            "too many variables",
            "variable's name too long",
            "UNKNOWN ERROR ID!!!"
        };
            if ((errid >= 0) && (errid < 12))
                return buf[errid];
            else
                return buf[12];
        }

        /// <summary>
        /// 获取错误类型
        /// </summary>
        public ERR_TYPE GetErrorID()
        {
            return nErrorID;
        }

        /// <summary>
        /// 获取错误行
        /// </summary>
        public int GetErrorLineNo()
        {
            return nErrorLineNo;
        }

        /// <summary>
        /// 赋值数组
        /// </summary>
        public void Assign(double[] pExtVars)
        {
            // Copies values by position, so pExtVars[0] sets the variable that appeared first in
            // the formula.
            for (int i = 0; i < pExtVars.Length; i++)
            {
                Vars[i] = pExtVars[i];
            }
        }

        /// <summary>
        /// 赋值 
        /// </summary>
        public void Assign(int index, double vars)
        {
            Vars[index] = vars;
        }

        /// <summary>
        /// 获取变量名称
        /// </summary>
        public string GetVariableName(int i)
        {
            // Out-of-range indices give an empty string instead of throwing.
            if ((0 <= i) && (i < VarCount))
            {
                return VarName[i];
            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// 修建公式中的非法字符
        /// </summary>
        public void Trim(ref string buf)
        {
            // Upper-cases the text and keeps only letters, digits, + - * / ( ) ^ and '.', storing
            // the result in Expression; for example "sin(x) + 2" becomes "SIN(X)+2". Since
            // lowercase text is upper-cased first, variable names are case-insensitive.
            string list = "ABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789+-*/()^.";
            buf = buf.ToUpper();
            Expression = "";
            foreach (char c in buf)
            {
                if (list.IndexOf(c) >= 0)
                {
                    Expression += c;
                }
            }
        }

        /// <summary>
        /// 获取公式中的变量个数
        /// </summary>
        public int GetNumberOfVariables()
        {
            return VarCount;
        }

        /// <summary>
        ///  函数获取计算结果
        /// </summary>
        public double GetResult()
        {
            return Result;
        }

        /// <summary>
        /// Clears everything, checks the length, filters, tokenizes and converts to postfix; true
        /// means no error was recorded. It does not evaluate; Compute does that.
        /// </summary>
        public bool Input(string exp)
        {
            QueueElement INP = new QueueElement();
            Clear();
            if (exp.Length > MaxLength_of_Expression)
            {
                Error(ERR_TYPE.ERR_EXPRESSION_TOO_LONG, 0);
                return false;
            }
            Trim(ref exp);

            Construe(INP);
            if (GetErrorID() != ERR_TYPE.ERR_NO_ERROR)
                return false;

            Conversion(INP);

            return GetErrorID() == ERR_TYPE.ERR_NO_ERROR;
        }
        #endregion

        #region 输入公式解析函数
        /// <summary>
        /// Tells whether position i continues or starts a numeric literal. A sign counts as part of
        /// the number when it follows an operator or '(' and is followed by a digit or '.'. At
        /// i==0, previous is the sign itself, so a leading "-5" is one literal.
        /// </summary>
        private bool IsOperandChar(int i)
        {
            char ch, previous, following;
            int length = Expression.Length;

            if (i >= length)
            {
                return false;
            }
            ch = Expression[i];
            previous = Expression[(i == 0) ? 0 : i - 1];
            following = Expression[(i == length - 1) ? i : i + 1];

            if (isdigit(ch) || ch == '.')
                return true;

            string buf = "+-*/^(";
            // Example: in "2*-3" the '-' sits after '*' before '3', so "-3" becomes one literal;
            // in "2-3" it follows '2', so it stays a binary operator.
            if ((ch == '+' || ch == '-') && (buf.IndexOf(previous) >= 0 && (isdigit(following) || following == '.')))
                return true;

            return false;
        }

        /// <summary>
        /// Collects characters while IsOperandChar holds, advancing i past the literal.
        /// </summary>
        private void GetOperand(ref int i, ref string buf)
        {
            while (IsOperandChar(i))
            {
                buf += Expression[i++];
            }
        }

        /// <summary>
        /// Emits a type-0 literal and counts one more operand; rank above 1 means two operands
        /// appear with no operator between them, as in "2 3" after filtering.
        /// </summary>
        private bool Construe_Numeric(ref element EL, ref int i, ref int rank)
        {
            string buf = "";
            GetOperand(ref i, ref buf);
            EL.type = 0;
            // The point is the decimal separator whatever the culture; a literal that is no number,
            // such as "1.2.3", is two operands with no operator between them.
            if (!double.TryParse(buf, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out EL.value))
            {
                Error(ERR_TYPE.ERR_MISS_OPERATOR, 0);
                return false;
            }
            if (++rank > 1)
            {
                Error(ERR_TYPE.ERR_MISS_OPERATOR, 0);
                return false;
            }
            return true;
        }

        private bool isdigit(char c)
        {
            if (c >= '0' && c <= '9')
            {
                return true;
            }
            return false;
        }

        private bool isalpha(char c)
        {
            if ((c >= 'a' && c <= 'z') || (c >= 'A' && c <= 'Z'))
            {
                return true;
            }
            return false;
        }

        private bool isalnum(char c)
        {
            if (isdigit(c))
            {
                return true;
            }
            return isalpha(c);
        }

        /// <summary>
        /// rank 1 means an operand is waiting, so the character is a binary operator; rank 0 means
        /// it is a prefix sign, and only + or - is accepted there.
        /// </summary>
        private bool GetUnary(ref element EL, char ch, int rank)
        {
            if (rank == 1)
            {
                EL.isp = 1;
                EL.icp = 1;
                switch (ch)
                {
                    case '+':
                        EL.type = (int)OPTR_TYPE.OPTR_ADD;
                        break;
                    case '-':
                        EL.type = (int)OPTR_TYPE.OPTR_SUBTRACT;
                        break;
                    case '*':
                        EL.type = (int)OPTR_TYPE.OPTR_MULTIPLY;
                        // Multiply and divide outrank + and -; equal isp and icp make same-level
                        // operators group left to right, so 8-3-2 gives 3.
                        EL.icp = EL.isp = 2;
                        break;
                    case '/':
                        EL.type = (int)OPTR_TYPE.OPTR_DIVIDE;
                        EL.icp = EL.isp = 2;
                        break;
                    case '^':
                        // Incoming icp 4 exceeds stacked isp 3, so a second '^' is pushed rather
                        // than popping the first: 2^3^2 is 2^9 = 512.
                        EL.type = (int)OPTR_TYPE.OPTR_POWER;
                        EL.isp = 3;
                        EL.icp = 4;
                        break;
                    default:
                        Error(ERR_TYPE.ERR_UNKNOWN_OPERATOR, 0);
                        return false;
                }
                return true;
            }
            else if (rank == 0)
            {
                // Prefix signs and functions bind tighter than every binary operator but still
                // yield to '(' (icp 6).
                EL.isp = 4;
                EL.icp = 5;
                switch (ch)
                {
                    case '+':
                        EL.type = (int)OPTR_TYPE.OPTR_POSITIVE;
                        break;
                    case '-':
                        EL.type = (int)OPTR_TYPE.OPTR_MINUS;
                        break;
                    default:
                        Error(ERR_TYPE.ERR_UNKNOWN_OPERATOR, 0);
                        return false;
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Looks up an existing name, or else registers a new name as type 1+VarCount; either way
        /// it counts as one operand for rank.
        /// </summary>
        private bool GetVariable(ref element EL, string buf, ref int rank)
        {
            int i;
            for (i = 0; i < VarCount; i++)
            {
                if (VarName[i] == buf)
                {
                    EL.type = 1 + i;
                    EL.isp = 0;
                    EL.icp = 0;
                    if (++rank > 1)
                    {
                        Error(ERR_TYPE.ERR_MISS_OPERATOR, 0);
                        return false;
                    }
                    return true;
                }
            }
            if (VarCount < MaxNumber_of_Variable)
            {
                VarName[VarCount] = buf;
                // Here i equals VarCount after the failed search, so the new name gets the next
                // free slot.
                EL.type = 1 + i;
                EL.isp = 0;
                EL.icp = 0;
                VarCount++;
                if (++rank > 1)
                {
                    Error(ERR_TYPE.ERR_MISS_OPERATOR, 0);
                    return false;
                }
                return true;
            }
            else
            {
                Error(ERR_TYPE.ERR_TOO_MANY_VARIABLES, 0);
                return false;
            }
        }
        
        /// <summary>
        /// Classifies an operator word: a single non-letter is a sign or binary operator; a known
        /// function name gets type 51+index (SIN 51 … SQRT 67); anything else is a variable name.
        /// Function names leave rank unchanged because their argument supplies the operand.
        /// </summary>
        private bool GetElement(ref element EL, ref string buf, ref int rank)
        {
            string[] list ={
                "SIN", "COS", "TAN", "SQR", "LOG10", "LOG", "COT", "ABS", "INT", "ARCSIN",
                "ARCCOS", "ARCTAN", "SINH", "COSH", "TANH", "EXP", "SQRT", " " /* 特别注意: 最后一项是空格' ' */
            };
            
            int n = buf.Length;
            char c = buf[0];
            if (n == 1 && !isalpha(c))
            {
                return GetUnary(ref EL, c, rank);
            }
            // The " " entry marks the end of the list; Trim removes spaces, so a token never
            // matches it.
            for (int i = 0; list[i] != " "; i++)
            {
                if (list[i] == buf)
                {
                    EL.type = 51 + i;
                    EL.isp = 4;
                    EL.icp = 5;
                    return true;
                }
            }
            if (GetVariable(ref EL, buf, ref rank))
            {
                return true;
            }
            return false;
        }

        private bool IsOperatorChar(int i)
        {
            char ch = Expression[i];
            string buf = "+-*/^";
            if (buf.IndexOf(ch) >= 0)
                return true;
            if (isalpha(ch))
                return true;
            return false;
        }

        /// <summary>
        /// Takes a single operator character, or else a run of letters and digits such as "LOG10"
        /// or "X1".
        /// </summary>
        private bool GetOperator(ref int i, ref string buf)
        {
            char ch = Expression[i];
            string list = "+-*/^";
            if (list.IndexOf(ch) >= 0)
            {
                buf += ch;
                i++;
                return true;
            }
            while (i < Expression.Length && isalnum(Expression[i]))
            {
                buf += Expression[i++];
            }
            return true;
        }

        /// <summary>
        /// A binary operator (type 21–25) consumes the pending operand, taking rank from 1 back to
        /// 0; a negative rank means an operator had nothing before it.
        /// </summary>
        private bool Construe_Operator(ref element EL, ref int i, ref int rank)
        {
            string buf = "";
            if (!GetOperator(ref i, ref buf))
                return false;
            if (!GetElement(ref EL, ref buf, ref rank))
                return false;
            if ((EL.type < (int)OPTR_TYPE.OPTR_RIGHT_PARENTHESIS) && (EL.type > (int)OPTR_TYPE.OPTR_LEFT_PARENTHESIS))
                rank--;
            if (rank < 0)
            {
                Error(ERR_TYPE.ERR_MISS_OPERAND, 0);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Tokenizes Expression into INP while tracking rank, the number of operands not yet used
        /// by a binary operator. It stops at the first error; a well-formed formula ends with rank
        /// exactly 1. For example, "2+" ends at 0 and is reported as missing an operand.
        /// </summary>
        private void Construe(QueueElement INP)
        {
            element EL = new element();
            char ch;
            int rank = 0;
            int i = 0;
            EL.icp = 0;
            EL.isp = 0;
            EL.value = 0;
            INP.Clear();
            while (i < Expression.Length)
            {
                ch = Expression[i];
                // Literal test comes first, so a sign that starts a number is not read as an
                // operator.
                if (IsOperandChar(i))
                {
                    if (!Construe_Numeric(ref EL, ref i, ref rank))
                        return;
                    INP.Insert(EL);
                    continue;
                }
                if (ch == '(')
                {
                    // '(' has the highest incoming priority (6) so it is always pushed, and the
                    // lowest stacked priority (-1) so no operator pops it.
                    EL.type = (int)OPTR_TYPE.OPTR_LEFT_PARENTHESIS;
                    EL.icp = 6;
                    EL.isp = -1;
                    i++;
                    INP.Insert(EL);
                    continue;
                }
                if (ch == ')')
                {
                    EL.type = (int)OPTR_TYPE.OPTR_RIGHT_PARENTHESIS;
                    EL.icp = 0;
                    EL.isp = 0;
                    i++;
                    INP.Insert(EL);
                    continue;
                }
                if (IsOperatorChar(i))
                {
                    if (!Construe_Operator(ref EL, ref i, ref rank))
                        return;
                    INP.Insert(EL);
                    continue;
                }
            }
            if (rank != 1)
                Error(ERR_TYPE.ERR_MISS_OPERAND, 0);
            return;
        }
        #endregion
        #region 转换算法
        /// <summary>
        /// Priority-based infix-to-postfix conversion: operands go straight to PO, operators wait
        /// on ST until one of lower priority arrives. Example: "2+3*4" gives PO = 2 3 4 * +,
        /// because '*' (icp 2) is pushed above '+' (isp 1).
        /// </summary>
        private void Conversion(QueueElement INP)
        {
            element EL;
            int type;
            StackElement ST = new StackElement();
            PO.Clear();
            while (!INP.IsEmpty())
            {
                EL = INP.Delete();
                type = EL.type;
                if (type < (int)OPTR_TYPE.OPTR_LEFT_PARENTHESIS)
                {
                    PO.Insert(EL);
                    continue;
                }
                // ')' pops operators to PO until the matching '(', which is then dropped; finding
                // no '(' is a missing-left-parenthesis error.
                if (type == (int)OPTR_TYPE.OPTR_RIGHT_PARENTHESIS)
                {
                    while (!ST.IsEmpty()
                        && ST.Peek().type != (int)OPTR_TYPE.OPTR_LEFT_PARENTHESIS)
                    {
                        EL = ST.Pop();
                        PO.Insert(EL);
                    }
                    if (ST.IsEmpty())
                    {
                        Error(ERR_TYPE.ERR_MISS_LEFT_PARENTHESIS, 0);
                        return;
                    }
                    ST.Pop();
                    continue;
                }
                if (ST.IsEmpty())
                {
                    ST.Push(EL);
                    continue;
                }
                if (ST.Peek().isp < EL.icp)
                {
                    ST.Push(EL);
                    continue;
                }
                // Pops every stacked operator whose isp is at least the incoming icp, then pushes
                // the incoming one.
                while (!ST.IsEmpty()
                     && ST.Peek().isp >= EL.icp)
                {
                    PO.Insert(ST.Pop());
                }
                ST.Push(EL);
            }
            // Remaining operators are flushed; a leftover '(' means a ')' was missing.
            while (!ST.IsEmpty())
            {
                EL = ST.Pop();
                if (EL.type == (int)OPTR_TYPE.OPTR_LEFT_PARENTHESIS)
                {
                    Error(ERR_TYPE.ERR_MISS_RIGHT_PARAENTHESIS, 0);
                    return;
                }
                PO.Insert(EL);
            }
            return;
        }
        #endregion

        #region 表达式求值
        private double Calculate(element EL, double x, double y)
        {
            // Binary operators receive x as the left operand and y as the right.
            int no = EL.type;
            if (no > (int)OPTR_TYPE.OPTR_LEFT_PARENTHESIS && no < (int)OPTR_TYPE.OPTR_RIGHT_PARENTHESIS)
            {
                switch (no)
                {
                    case (int)OPTR_TYPE.OPTR_ADD:
                        return x + y;
                    case (int)OPTR_TYPE.OPTR_SUBTRACT:
                        return x - y;
                    case (int)OPTR_TYPE.OPTR_MULTIPLY:
                        return x * y;
                    case (int)OPTR_TYPE.OPTR_DIVIDE:
                        // A zero divisor records the error and yields 0.0 instead of infinity.
                        if (y == 0.0)
                        {
                            Error(ERR_TYPE.ERR_DEVIDE_BY_ZERO, 0);
                            return 0.0;
                        }
                        else
                        {
                            return x / y;
                        }
                    case (int)OPTR_TYPE.OPTR_POWER:
                        return Math.Pow(x, y);
                    default:
                        Error(ERR_TYPE.ERR_INVALID_OPERATOR, 0);
                        return 0;
                }
            }
            Error(ERR_TYPE.ERR_INVALID_OPERATOR, 0);
            return 0.0;
        }

        /// <summary>
        /// Applies a prefix sign or function to one operand; trigonometric functions work in
        /// radians, as Math does.
        /// </summary>
        private double Calculate(element EL, double x)
        {
            int no = EL.type;
            if (no > (int)OPTR_TYPE.OPTR_RIGHT_PARENTHESIS)
            {
                switch (no)
                {
                    case (int)OPTR_TYPE.OPTR_MINUS:
                        return -x;
                    case (int)OPTR_TYPE.OPTR_POSITIVE:
                        return x;
                    case 51:
                        return System.Math.Sin(x);
                    case 52:
                        return System.Math.Cos(x);
                    case 53:
                        return System.Math.Tan(x);
                    case 54:
                        return System.Math.Sqrt(x);
                    case 55:
                        return System.Math.Log10(x);
                    case 56:
                        return System.Math.Log(x);
                    case 57:
                        return cot(x);
                    case 58:
                        return System.Math.Abs(x);
                    case 59:
                        // INT rounds toward negative infinity: INT(-2.5) gives -3.
                        return System.Math.Floor(x);
                    case 60:
                        return System.Math.Asin(x);
                    case 61:
                        return System.Math.Acos(x);
                    case 62:
                        return System.Math.Atan(x);
                    case 63:
                        return System.Math.Sinh(x);
                    case 64:
                        return System.Math.Cosh(x);
                    case 65:
                        return System.Math.Tanh(x);
                    case 66:
                        return System.Math.Exp(x);
                    case 67:
                        // SQR and SQRT both take the square root.
                        return System.Math.Sqrt(x);
                    default:
                        Error(ERR_TYPE.ERR_INVALID_OPERATOR, 0);
                        return 0;
                }
            }
            Error(ERR_TYPE.ERR_INVALID_OPERATOR, 0);
            return 0.0;
        }

        /// <summary>
        /// Evaluates the postfix tokens on a value stack: literals and variables push values,
        /// prefix operators and functions replace the top value, and binary operators combine the
        /// top two. Example: PO = 2 3 4 * + pushes 2, 3, 4, replaces 3 and 4 with 12, then replaces
        /// 2 and 12 with 14. Exactly one value must remain, and no error, such as a division by
        /// zero, may be recorded on the way; an error of an earlier Compute does not count.
        /// </summary>
        public bool Compute()
        {
            int i, length, type;
            double x, y, z;
            element EL;
            Error(ERR_TYPE.ERR_NO_ERROR, 0);
            StackDouble ST = new StackDouble();
            QueueElement EX = new QueueElement(PO);
            ST.Clear();
            length = EX.GetLength();

            for (i = 0; i < length; i++)
            {
                EL = EX.Delete();
                type = EL.type;
                if (type < (int)OPTR_TYPE.OPTR_LEFT_PARENTHESIS)
                {
                    if (EL.type == 0)
                        ST.Push(EL.value);
                    else
                        ST.Push(Vars[EL.type - 1]);
                    continue;
                }
                if (type > (int)OPTR_TYPE.OPTR_RIGHT_PARENTHESIS)
                {
                    x = ST.Pop();
                    z = Calculate(EL, x);
                    ST.Push(z);
                    continue;
                }
                if ((type > (int)OPTR_TYPE.OPTR_LEFT_PARENTHESIS) && (type < (int)OPTR_TYPE.OPTR_RIGHT_PARENTHESIS))
                {
                    // The right operand is on top of the stack, so it is popped before the left
                    // one.
                    y = ST.Pop();
                    x = ST.Pop();
                    z = Calculate(EL, x, y);
                    ST.Push(z);
                }
            }
            if (!ST.IsEmpty())
            {
                Result = ST.Pop();
                // More than one leftover value means two operands had no operator joining them.
                if (ST.IsEmpty()) return GetErrorID() == ERR_TYPE.ERR_NO_ERROR;
                else
                {
                    Error(ERR_TYPE.ERR_MISS_OPERATOR, 0);
                    return false;
                }
            }
            else
            {
                Error(ERR_TYPE.ERR_UNKNOWN_ERROR, 0);
                return false;
            }
        }
        #endregion

    }
}
