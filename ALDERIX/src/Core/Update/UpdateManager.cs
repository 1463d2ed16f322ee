using System;
using ALDERIX.Core.Collections;
using ALDERIX.Core.Manager;

namespace ALDERIX.Core.Update
{
    /// <summary>
    /// Actions the engine runs every frame, in the order they were added.
    /// </summary>
    public sealed class UpdateManager : ManagerElement<UpdateManagerDescription>
    {
        public UpdateManager(IManager manager, UpdateManagerDescription description) : base(manager, description)
        {
        }

        public CollectionList<Action> Update { get; } = new CollectionList<Action>();

        /// <summary>
        /// Runs the actions present when called; one removed by an earlier one is skipped.
        /// </summary>
        public void Run()
        {
            Action[] snapshot = new Action[Update.Count];

            Update.AsList().CopyTo(snapshot, 0);

            foreach (Action action in snapshot)
            {
                if (Update.AsList().Contains(action))
                {
                    action();
                }
            }
        }

        protected override void OnUninitialize()
        {
            base.OnUninitialize();

            Update.Clear();
        }
    }
}
