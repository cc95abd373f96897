/*
 * Fixed-capacity stack of double values, held in a 1000-slot array with top marking the last used
 * slot (-1 when empty). Before Push, Pop or Peek, callers should check IsFull or IsEmpty, because
 * the checks in those methods only fire Debug.Assert.
 */
using System.Diagnostics;

namespace NorlaRia
{
	/// <summary>
	/// Summary description for StackDouble.
	/// </summary>
	class StackDouble
	{
		private const int MaxStackSize = 1000;
		private double[] stacklist = new double[MaxStackSize];
		private int top = -1;

		public StackDouble()
		{
		}

		public void Push(double item)     //入栈，数据元素item进栈
		{
			if(top == MaxStackSize-1) 
			{
				Debug.Assert(false);
			} //栈已满
			top ++;
			stacklist[top] = item;
		}

		public double Pop()     //出栈，返回栈顶元素
		{
			if(top == -1) 
			{
				Debug.Assert(false);
			} //栈已空
			double temp =  stacklist[top];
			top--;
			return temp;
		}
		public double Peek()
		{
			if(top == -1) 
			{
				Debug.Assert(false);
			} //栈已空
			return stacklist[top];
		}

		public bool IsEmpty()            // 判断栈是否为空
		{
			return (top == -1)? true:false;
		}

		public bool IsFull()
		{
			return (top == MaxStackSize-1)? true:false;
		}

		public void Clear()
		{
			// Only resets the index; old values stay in the array until later pushes overwrite
			// them.
			top = -1;
		}
	}
}
