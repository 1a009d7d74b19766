/*
 * Holds one process-wide user record in a static field that starts null.
 */
namespace Session
{
    class SessionState
    {
        /// <summary>
        /// Any code can reassign this; all callers see the latest value.
        /// </summary>
        public static ServerTestModel.UserInfo CurrentUser;
    }
}
