// Stand-in for the Windows Task Scheduler on non-Windows builds: keeps the registered tasks in
// memory of this process, runs nothing. It declares only the members of the TaskScheduler
// package (Microsoft.Win32.TaskScheduler) that Init's AddTaskScheduler/RemoveTaskScheduler call;
// on Windows the project references the package instead and this file is not compiled.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Microsoft.Win32.TaskScheduler
{
    public sealed class TaskService : IDisposable
    {
        public TaskFolder RootFolder { get; } = new TaskFolder();

        public IEnumerable<Task> AllTasks => RootFolder.AllTasks;

        public TaskDefinition NewTask() => new TaskDefinition();

        public void Dispose()
        {
        }
    }

    public sealed class TaskFolder
    {
        // One store for the whole process: every TaskService sees the tasks registered before.
        private static readonly Dictionary<string, Task> Tasks = new Dictionary<string, Task>(StringComparer.OrdinalIgnoreCase);

        public IEnumerable<Task> AllTasks
        {
            get
            {
                lock (Tasks)
                    return Tasks.Values.ToList();
            }
        }

        /// <summary>
        /// Registers the task under the name, replacing one already registered with it.
        /// </summary>
        public Task RegisterTaskDefinition(string path, TaskDefinition definition)
        {
            var task = new Task(path, definition);
            lock (Tasks)
                Tasks[path] = task;
            return task;
        }

        /// <summary>
        /// Removes the task; when it is not registered, throws only if exceptionOnNotExists.
        /// </summary>
        public void DeleteTask(string name, bool exceptionOnNotExists = true)
        {
            bool removed;
            lock (Tasks)
                removed = Tasks.Remove(name);
            if (!removed && exceptionOnNotExists)
                throw new FileNotFoundException("Task not found: " + name, name);
        }
    }

    public sealed class Task
    {
        internal Task(string name, TaskDefinition definition)
        {
            Name = name;
            Definition = definition;
        }

        public string Name { get; }

        public TaskDefinition Definition { get; }
    }

    public sealed class TaskDefinition : IDisposable
    {
        public TaskPrincipal Principal { get; } = new TaskPrincipal();

        public TaskSettings Settings { get; } = new TaskSettings();

        public List<TimeTrigger> Triggers { get; } = new List<TimeTrigger>();

        public List<ExecAction> Actions { get; } = new List<ExecAction>();

        public void Dispose()
        {
        }
    }

    public sealed class TaskPrincipal
    {
        public TaskRunLevel RunLevel { get; set; }

        public TaskLogonType LogonType { get; set; }
    }

    public sealed class TaskSettings
    {
        public bool Hidden { get; set; }
    }

    public enum TaskRunLevel
    {
        Highest
    }

    public enum TaskLogonType
    {
        S4U
    }

    public sealed class TimeTrigger
    {
        public RepetitionPattern Repetition { get; } = new RepetitionPattern();
    }

    public sealed class RepetitionPattern
    {
        public TimeSpan Interval { get; set; }
    }

    public sealed class ExecAction
    {
        public ExecAction(string path)
        {
            Path = path;
        }

        public string Path { get; }
    }
}
