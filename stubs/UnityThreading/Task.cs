// A stand-in for the threading library's Task, not the library itself: the project only names the type.
namespace UnityThreading
{
	public class Task
	{
	}
}
