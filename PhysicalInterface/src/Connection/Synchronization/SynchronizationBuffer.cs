/*
 * Collects received bytes into one fixed-size array. A writer appends chunks with adddate, and a
 * reader drains everything at once with takedate. Both lock the same instance, so an append and a
 * drain never interleave. Draining resets the write position to zero, so new bytes start again at
 * the front.
 */
namespace PhysicalInterface.Connection.Synchronization
{
    public class SynchronizationBuffer
    {
        byte[] buffer;
        int capacity;
        int index;

        public SynchronizationBuffer(int size)//(int size)：指定字符数组长度
        {
            buffer = new byte[size];
            capacity = size;
            index = 0;
        }

        /// <summary>
        /// 添加数据到缓冲区，空间不足时返回false
        /// </summary>
        public bool adddate(byte[] src, int len)//(byte[] src, int len)：byte字符数组，int为指定字符数
        {                                       //(检测的数据包，长度)：写入字节，字节数组
            lock (this)
            {
                // The test uses >= so the last slot is never filled: with capacity 10 and index 6,
                // a 4-byte chunk is rejected and nothing is copied.
                if (index + len >= capacity)    //index为数据存取所指的位置
                {
                    return false;
                }
                else
                {
                    // Copies the first len bytes of src in order, so src must hold at least len
                    // bytes.
                    for (int i = 0, j = len; j != 0; j--)
                    {
                        buffer[index] = src[i];
                        index++;//index自增1仍然指所指的位置
                        i++;//i从0开始，记录所写入字节
                    }
                    return true;
                }
            }
        }

        //取缓冲区数据
        public void takedate(out byte[] tmp)
        {
            lock (this)
            {
                // With nothing stored, index is 0 and the caller gets an empty array.
                tmp = new byte[index];    //实例化字符数组tmp，长度为index
                for (int i = 0; i != index; i++)
                {
                    tmp[i] = buffer[i];     //存储字符的缓冲区数据
                }
                index = 0;
            }
        }
    }
}
