namespace clientlevel
{
    /// <summary>
    /// A database login: user, password and the Oracle data source to connect to. ConnectDatabase
    /// opens its connections with it.
    /// </summary>
    public class UserObject
    {
        public string UserName { get; set; }
        public string Password { get; set; }
        public string ConnectTo { get; set; }
    }
}
