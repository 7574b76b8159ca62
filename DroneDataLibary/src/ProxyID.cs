/*
 * Hands out numeric IDs from a fixed pool of slots, 256 unless a size is given. getID takes the
 * lowest free slot and returns its index plus one, so IDs run from 1 to the pool size and 0 means
 * the pool is full. releseID frees a slot for reuse, and every method locks the instance.
 */
namespace DroneDataLibary
{
    internal class ProxyID
    {
        private uint MAX_NUM_ID = 256;
        private bool[] IDArray;

        public ProxyID()
        {
            this.initIDArray();
        }

        public ProxyID(uint maxID)
        {
            this.MAX_NUM_ID = maxID;
            this.initIDArray();
        }

        private void initIDArray()
        {
            lock (this)
            {
                this.IDArray = new bool[this.MAX_NUM_ID];

                for (int i = 0; i < this.MAX_NUM_ID; i++)
                    this.IDArray[i] = false;
            }
        }

        public uint getID()
        {
            lock (this)
            {
                for (uint i = 0; i != this.MAX_NUM_ID; i++)
                    if (!this.IDArray[i])
                    {
                        this.IDArray[i] = true;
                        return i + 1;
                    }
                return 0;
            }
        }


        public bool releseID(uint ID)
        {
            lock (this)
            {
                // ID 0 and IDs above the pool size are refused; releasing an ID that is already
                // free still returns true.
                if (ID > this.MAX_NUM_ID || ID <= 0)
                    return false;

                this.IDArray[ID - 1] = false;
                return true;
            }
        }
    }
}
