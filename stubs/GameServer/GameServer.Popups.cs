// Stand-in for the game's servers: the paths of the lobby's popups (the mailbox's messages, friend invitations,
// the LINE message setting, the promotion banner, active points), answered from the request and the user record.
using System;
using System.Collections.Generic;

namespace Stubs
{
	public partial class GameServer
	{
		const int INVITE_LIMIT = 20;		// UserAccount.MAX_INVITATION_COUNT
		const int ACTIVE_POINT_TICKET = 100;	// active points a social slot ticket costs (ItemBuyWithActionPointRequest.FRIEND_POINT_MAX)
		const int BOAST_POINT = 10;

		private void AddPopupsApi()
		{
			On<ReqMessageList, ResMessageList>(WPBase.API_MESSAGE_LIST, req => new ResMessageList { messageList = new List<Message>(User.messages) });
			On<ReqReceiveItemMessage, ResReceiveItemMessage>(WPBase.API_RECEIVE_ITEM_MESSAGE, ReceiveItemMessage);
			On<ReqReceiveSocialItem, ResReceiveSocialItem>(WPBase.API_RECEIVE_SOCIAL_ITEM, ReceiveSocialItem);
			On<ReqFriendList4Inviting, ResFriendList4Inviting>(WPBase.API_FRIEND_LIST_4_INVITE, FriendList4Inviting);
			On<ReqInviteFriend, ResInviteFriend>(WPBase.API_INVITE_FRIEND, InviteFriend);
			On<ReqLineMessageReceive, ResLineMessageReceive>(WPBase.API_LINE_MESSAGE_RECEIVE, req =>
			{
				User.lineMessageReceive = req.lineMessageReceive;
				return new ResLineMessageReceive();
			});
			On<ReqPromotionList, ResPromotionList>(WPBase.API_PROMOTION_LIST, req => new ResPromotionList { promotionList = User.promotions.FindAll(p => p.useYn) });
			On<ReqBoastFriend, ResBoastFriend>(WPBase.API_BOAST_FRIEND, req =>
			{
				User.Add(ITEM_ID.ACTIVE_POINT, BOAST_POINT);
				return new ResBoastFriend();
			});
			On<ReqPurchaseByActionPoint, ResPurchaseByActionPoint>(WPBase.API_PURCHASE_WITH_POINT, PurchaseByActivePoint);
			Cdn["promotion/event.png"] = new UnityEngine.Texture2D(4, 2).EncodeToPNG();	// the promotion's banner
		}

		// a message of the mailbox taken out of it, its item added
		private Message TakeMessage(long msgNo)
		{
			Message message = User.messages.Find(m => m.messageId == msgNo);
			if (message != null)
			{
				User.messages.Remove(message);
				User.Add(message.rewardItem.itemId, message.rewardItem.amount);
			}
			return message;
		}

		private ResReceiveItemMessage ReceiveItemMessage(ReqReceiveItemMessage req)
		{
			Message message = User.messages.Find(m => m.messageId == req.msgNo);
			if (message == null || message.messageType.IsSocial())
				return new ResReceiveItemMessage { result = -30014 };	// ITEM_CANNOT_RECEIVE_ITEM
			TakeMessage(req.msgNo);
			return new ResReceiveItemMessage { itemList = User.GetItemList(), prizeList = new List<Prize>() };
		}

		// a friend's gift (energy); with represent the user sends one back to the friend
		private ResReceiveSocialItem ReceiveSocialItem(ReqReceiveSocialItem req)
		{
			Message message = User.messages.Find(m => m.messageId == req.msgNo && m.senderId == req.sender);
			if (message == null || !message.messageType.IsSocial())
				return new ResReceiveSocialItem { result = SOCIAL_ITEM_NOT_FOUND };
			TakeMessage(req.msgNo);
			if (req.represent)
				Log("energy sent back to " + message.name);
			return new ResReceiveSocialItem { itemList = User.GetItemList() };
		}

		// the LINE friends not yet invited, and the invitations sent today and in all
		private ResFriendList4Inviting FriendList4Inviting(ReqFriendList4Inviting req)
		{
			return new ResFriendList4Inviting
			{
				friendList = User.lineFriends.FindAll(f => !User.invited.ContainsKey(f.mid)),
				todayInviteCount = InvitedToday(),
				totalInviteCount = User.invited.Count,
			};
		}

		private int InvitedToday()
		{
			int count = 0;
			foreach (DateTime day in User.invited.Values)
				if (day == DateTime.Today)
					count++;
			return count;
		}

		// an invitation: the friend leaves the list; the reward is 100 coins and an energy (InviteFriendCell's)
		private ResInviteFriend InviteFriend(ReqInviteFriend req)
		{
			LineFriend friend = User.lineFriends.Find(f => f.mid == req.friendMid);
			if (friend == null || User.invited.ContainsKey(req.friendMid))
				return new ResInviteFriend { result = -40009 };	// MESSAGE_NOT_FOUND_RECEIVER
			if (InvitedToday() >= INVITE_LIMIT)
				return new ResInviteFriend { result = MESSAGE_COOL_TIME_INVALID };

			User.invited[req.friendMid] = DateTime.Today;
			List<UserItem> rewards = new List<UserItem>
			{
				new UserItem(ITEM_ID.GAME_MONEY) { amount = 100 },
				new UserItem(ITEM_ID.ENERGY) { amount = 1 },
			};
			foreach (UserItem item in rewards)
				User.Add(item.itemId, item.amount);
			return new ResInviteFriend { rewardList = rewards };
		}

		// social slot tickets for active points, 100 points each
		private ResPurchaseByActionPoint PurchaseByActivePoint(ReqPurchaseByActionPoint req)
		{
			int tickets = 0;
			foreach (PurchaseItemRequestBean product in req.productList ?? new List<PurchaseItemRequestBean>())
			{
				if (product.productId != "SOCIAL_SLOT_TICKET_ACTIVE_POINT_100")
					return new ResPurchaseByActionPoint { result = ITEM_PRODUCT_CANNOT_FOUND };
				tickets += product.amount;
			}
			if (User.activePoint < tickets * ACTIVE_POINT_TICKET)
				return new ResPurchaseByActionPoint { result = ITEM_INSUFFICIENT_ITEM };
			User.Add(ITEM_ID.ACTIVE_POINT, -tickets * ACTIVE_POINT_TICKET);
			User.Add(ITEM_ID.SOCIAL_SLOT_TICKET, tickets);
			return new ResPurchaseByActionPoint { itemList = User.GetItemList().ToArray() };
		}
	}
}
