/*
 * Defines the common request and response bodies and the Tag that travels with each asynchronous
 * call. Every request subclass inherits ReqBase, whose account fields take the current UserAccount
 * values at the moment the request object is created.
 */
using UnityEngine;

//---------------------------------------------------------------------------------------------------
// Base
public class ReqBase
{
	public string mid = UserAccount.mid;
	public long memberNo = UserAccount.memberNo;
	public string sessionToken = UserAccount.sessionToken;
	public string accessToken = UserAccount.accessToken;
	public string channelId = "YOUR_CHANNEL_ID";
}

public class ResBase
{
    /// <summary>
    /// Zero is ErrorMsg.SUCCESS; any other value is decoded by ErrorMsg.GetErrorIndex.
    /// </summary>
    public int result;
    public string sessionToken;
	public string callstack;

	public string GetCallStack()
	{
		return callstack;
	}
}

//---------------------------------------------------------------------------------------------------
// Tag
public class Tag
{
	public int retry;
    public object subTag;
    public string sceneName;
    public bool discount;
    public string message;
    public int questId;
    public int point;

    public Tag()
    {
        // Only this constructor defaults retry to 1; the others take the caller's value, and
        // subTag stays null unless the third constructor is used.
        retry = 1;
    }

    public Tag(int retry)
    {
        this.retry = retry;
    }

    public Tag(int retry, object tag)
    {
        this.retry = retry;
        this.subTag = tag;
    }

    public string Message
    {
        get { return message; }
        set { message = value; }
    }

    public bool Discount
    {
        get { return discount; }
        set { discount = value; }
    }

    public string SceneName
    {
        get { return sceneName; }
        set { sceneName = value; }
    }
}
