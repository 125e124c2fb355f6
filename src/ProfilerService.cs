using UnityEngine;
using UnityEngine.Profiling;

public class ProfilerService : MonoBehaviour
{
    public long GetTotalAllocatedMemory()
    {
        return Profiler.GetTotalAllocatedMemoryLong();
    }
}
