/*
 * Wraps one ZooplaCoUkUserData in a data property that stays null until assigned.
 */
namespace Obsalin
{
    public class ZooplaCoUkUser
    {

        #region Properties

        public ZooplaCoUkUserData data { get; set; }

        #endregion

        #region Constructors
        public ZooplaCoUkUser()
        {
        }

        #endregion

    }
}
