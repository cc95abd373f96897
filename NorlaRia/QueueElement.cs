/*
 * A fixed-capacity circular queue of element values, backed by a 1000-slot array. Insert writes at
 * rear and Delete reads at front, each index wrapping modulo the capacity, while count alone tells
 * empty from full, since front equals rear in both cases.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace NorlaRia
{
    internal class QueueElement
    {
        private const int MaxQueueSize = 1000;       // 队列最长可以有的元素个数//
        private int front = 0;       // 队列头指针
        private int rear = 0;
        private int count = 0;
        private element[] qlist = new element[MaxQueueSize];

        //队列数据成员及方法//
        public QueueElement() { }

        /// <summary>
        /// Copies the indices and the whole array; element is a struct, so the copy holds its own
        /// values and later changes to either queue leave the other alone.
        /// </summary>
        public QueueElement( QueueElement qe )
        {
            this.front = qe.front;
            this.rear = qe.rear;
            this.count = qe.count;
            qe.qlist.CopyTo( this.qlist , 0 );
        }

        /// <summary>
        ///   插入元素
        /// </summary>
        /// <param name="item"></param>
        public void Insert( element item )
        {
            // On a full queue, debug builds stop at the assert, while release builds return
            // without storing the item.
            if ( count == QueueElement.MaxQueueSize )
            {
                Debug.Assert( false );
                return;
            }

            count++;
            qlist[rear] = item;
            // Wraps to slot 0 after slot 999.
            rear = ( rear + 1 ) % QueueElement.MaxQueueSize;
        }

        /// <summary>
        ///    删除并返回队列最前端元素
        /// </summary>
        /// <returns></returns>
        public element Delete()
        {
            // An empty queue yields a default element with all fields zero once the assert is
            // passed.
            if ( count == 0 )
            {
                Debug.Assert( false );
                return new element();
            }

            element tmp = qlist[front];
            count--;
            front = ( front + 1 ) % QueueElement.MaxQueueSize;
            return tmp;
        }

        /// <summary>
        ///   返回队列前端元素
        /// </summary>
        /// <returns></returns>
        public element GetFront()
        {
            // There is no empty check, so on an empty queue this returns whatever slot front
            // holds, either a default element or one already removed.
            return qlist[front];
        }

        /// <summary>
        ///   获取队列的长度
        /// </summary>
        /// <returns></returns>
        public int GetLength()
        {
            return count;
        }

        /// <summary>
        ///   判断队列是否为空
        /// </summary>
        /// <returns></returns>
        public bool IsEmpty()
        {
            return count == 0;
        }

        /// <summary>
        ///   判断队列是否已满
        /// </summary>
        /// <returns></returns>
        public bool IsFull()
        {
            return count == QueueElement.MaxQueueSize;
        }

        /// <summary>
        ///   清空队列
        /// </summary>
        public void Clear()
        {
            // Old elements remain in the array; only the indices and the count are reset.
            count = 0;
            this.front = 0;
            this.rear = 0;
        }

    }

}
