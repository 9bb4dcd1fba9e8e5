/*
 * Numbers password levels from 0 to 100, leaving gaps between successive members.
 */
namespace EVDARIA.Common.Password
{
    public enum PasswordLevel : int
    {
        User = 0,
        Adjust = 1,
        Admin = 10,
        MT = 50,
        SuperUserCustom = 99,
        SuperUser = 100,
    }
}
