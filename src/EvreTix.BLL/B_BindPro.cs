/*
 * An empty business class that declares no members.
 */
namespace EvreTix.BLL
{
    public class B_BindPro
    {
    }
}
