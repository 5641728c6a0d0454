/*
 * Message-list response and its per-message record, plus LineMessageType extensions that sort a
 * type into a group by the prefix of its enum name.
 */
using System;
using System.Collections.Generic;

public class ResMessageList : ResBase
{
    public List<Message> messageList;
}

public class Message
{
	public string name;
	public string imageUrl;
	public LineMessageType messageType;
	public long messageId;
	public string receiveTime;
	public long senderId;
	public UserItem rewardItem;
}

public static class LineMessageTypeMethod
{
    /// <summary>
    /// A value whose name begins with ADMIN_ gives true; an undefined numeric value prints as
    /// digits, so all three checks return false for it.
    /// </summary>
    public static bool IsAdmin(this LineMessageType type)
    {
        return type.ToString().StartsWith("ADMIN_");
    }
    
    public static bool IsHeart(this LineMessageType type)
    {
        return type.ToString().StartsWith("HEART_");
    }

    public static bool IsSocial(this LineMessageType type)
    {
        return type.ToString().StartsWith("SOCIAL_");
    }
}
