/*
 * Describes the UpdateManager element; Build makes a new UpdateManager for the given manager, with
 * this description passed in.
 */
using ALDERIX.Core.Manager;

namespace ALDERIX.Core.Update
{
    public sealed class UpdateManagerDescription : ManagerElementDescription
    {
        public UpdateManagerDescription() : base(typeof(UpdateManager))
        {
        }

        public override IManagerElement Build(IManager manager)
        {
            return new UpdateManager(manager, this);
        }
    }
}
