namespace GameServer
{
    /// <summary>A login-service account and its character on this game server.</summary>
    public class Account
    {
        /// <summary>The login service's user id: ChargeWeb's PlayerInfomation.UserID, sent back in UserLogin.</summary>
        public long Uid;
        /// <summary>Guest name, registered e-mail, or "facebook:" + the Facebook user id.</summary>
        public string Name;
        public string Password;
        /// <summary>PlayerInfomation.UserType: 1 Facebook, 2 account or guest.</summary>
        public int UserType;
        /// <summary>Issued by the last web login or RequestToken; UserLogin must bring it.</summary>
        public string Token = string.Empty;
        /// <summary>The character on this server; null until UserCreateAccount.</summary>
        public Player Player;
    }
}
