namespace EvreTix.BLL
{
    public class B_Permission
    {
    }
}
