/*
 * Declares a callback type for finished tasks and three task-reordering modes.
 */
namespace UnityThreading
{
	public delegate void TaskEndedEventHandler(Task sender);
	
	public enum TaskSortingSystem
	{
		NeverReorder,
		ReorderWhenAdded,
		ReorderWhenExecuted
	}
}
