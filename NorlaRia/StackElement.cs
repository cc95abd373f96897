/*
 * Fixed-capacity stack of element values, held in a 1000-slot array with top marking the last used
 * slot (-1 when empty). Before Push, Pop or Peek, callers should check IsFull or IsEmpty, because
 * the checks in those methods only fire Debug.Assert.
 */
using System.Diagnostics;

namespace NorlaRia
{
	/// <summary>
	/// Summary description for StackElement.
	/// </summary>
	class StackElement
	{
		private const int MaxStackSize = 1000;
		private element[] stacklist = new element[MaxStackSize];
		private int top = -1;

		public StackElement()
		{
		}

		public void Push(element item)     //入栈，数据元素item进栈
		{
			if(top == MaxStackSize-1) 
			{
				Debug.Assert(false);
			} //栈已满
			top ++;
			stacklist[top] = item;
		}

		public element Pop()     //出栈，返回栈顶元素
		{
			if(top == -1) 
			{
				Debug.Assert(false);
			} //栈已空
			element temp =  stacklist[top];
			top--;
			return temp;
		}
		public element Peek()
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
			// Only resets the index; old entries stay in the array until later pushes overwrite
			// them.
			top = -1;
		}

	}
}
