namespace GooglePlayGames.BasicApi
{

    /// <summary>
    /// Buffer encrypter delegate for cloud saves.
    /// </summary>
    /// <returns>The encrypted or decrypted byte array.</returns>
    /// <param name="encrypt">If set to <c>true</c> encrypt.</param>
    /// <param name="data">Data to be encrypted/decrypted.</param>
    public delegate byte[] BufferEncrypter(bool encrypt, byte[] data);
}
