/*
 * Carries one request's outcome: the api path, the server result code and call stack, and the
 * command itself. The command's exception state is read live through errorType and error, so cmd
 * must be non-null before either is used.
 */
using DaldaRo;
using System;

public class WebResult
{
    public readonly string api;
    public int result;
    public string custormMessage;
    public string callStackStr;
    public SyncHttpCommand cmd;

    public WebResult(string api, SyncHttpCommand cmd)
    {
        this.api = api;
        this.cmd = cmd;
    }

    public SyncHttpCommand.ExceptionType errorType
    {
        get
        {
			return cmd.ExceptionTypeValue;
        }
    }

    public System.Exception error
    {
        get
        {
			return cmd.ExceptionValue;
        }
    }

    public ErrorIndex GetErrorIndex()
    {
        return ErrorMsg.GetErrorIndex(this.result);
    }

	/// <summary>
	/// True when the command reports an exception type, holds an exception, or the code is not
	/// SUCCESS.
	/// </summary>
	public bool IsError()
	{
		return errorType != SyncHttpCommand.ExceptionType.NONE ||
			   error != null || result != ErrorMsg.SUCCESS;
	}

    public string CallStackStr
    {
        get { return this.callStackStr; }
        set { this.callStackStr = value; }
    }

    public string GetErrorMsg()
    {
        return GetErrorIndex().ToString();
    }
}
