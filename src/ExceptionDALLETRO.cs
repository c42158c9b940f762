/*
 * Unity exception that carries an ErrorType and puts its name before the message, e.g. "Exceed: "
 * followed by the base message.
 */
using UnityEngine;

//繼承類別
public class ExceptionDALLETRO : UnityException
{
    public ErrorType Error;

    public enum ErrorType
    {
        Undone, Imposible, Exceed, Unknown,
    }
    //建構
    public ExceptionDALLETRO(ErrorType errorType)
    {
        Error = errorType;
    }

    //取得錯誤內容
    public override string Message
    {
        get { return Error.ToString() + ": " + base.Message; }
    }
}
