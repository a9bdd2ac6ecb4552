/*
 * Keeps the client's chat state (public, society and per-contact private histories, plus the list
 * of shielded players) and links it to the network and to the large and small chat panels. Server
 * responses arrive in OnReceiveEvent, which updates the shield list or passes new messages to
 * AddChat. AddChat stores each message in its channel list, raises the save flag, feeds the small
 * preview and refreshes the views. Saving is deferred: NotifySave only sets a flag, and the next
 * Update writes the histories as XML under Global.FOLDER_USER, which LoadChat reads back at Init.
 * Outgoing text goes through SendChat, which validates it and then serializes a protobuf request.
 */
using System;
using System.Collections.Generic;
using System.IO;
using ixteTro;
using ProtoBuf;
using UnityEngine;

public class ChatManage : MonoBehaviour
{
	/// <summary>
	/// File names for the three histories. LoadChat and SaveChat build the same names as literals,
	/// so a rename has to change both places.
	/// </summary>
	private const string FileName_Public = "chat_public.dat";

	private const string FileName_Society = "chat_Society.dat";

	private const string FileName_Private = "chat_private.dat";

	/// <summary>
	/// Per-list message cap. AddPublicChat, AddSocietyChat and AddPrivateChat trim to the same 50
	/// written as a literal.
	/// </summary>
	public const int MAC_COUNT = 50;

	/// <summary>
	/// SurplusChatCount subtracts the player's _publicChatCount from this value.
	/// </summary>
	public static int PUBULIC_MAC_COUNT = 10;

	/// <summary>
	/// Tab used by the parameterless OpenChatView, which the small view's tap reaches through
	/// SmallCallback.
	/// </summary>
	public static ChatManage.ChannelTag _curChannel;

	/// <summary>
	/// Newest first: every add inserts at index 0 and trims from the end.
	/// </summary>
	public List<ChatManage.PGChatInfo> _publicChatList = new List<ChatManage.PGChatInfo>();

	public List<ChatManage.PGChatInfo> _societyChatList = new List<ChatManage.PGChatInfo>();

	/// <summary>
	/// Filled only from server responses (CHANNEL_SHIELD_LIST, _PLAYER, _UNSHIELD_PLAYER).
	/// CheckIsShiedlPlayer reads it.
	/// </summary>
	public List<RoleCardInfo> _shieldList = new List<RoleCardInfo>();

	public List<ChatManage.PGPrivateChatInfo> _privateList = new List<ChatManage.PGPrivateChatInfo>();

	/// <summary>
	/// Set from the CHANNEL_PUBLIC_COUNT response and read by the panel through the properties
	/// below.
	/// </summary>
	private int _publicUsedCount;

	private int _publicTotalCount;

	public UIChannelPanel _chatView;

	public UIChannelSmall _smallChatView;

	/// <summary>
	/// Dirty flag checked by Update, so several NotifySave calls in one frame cause one write.
	/// </summary>
	private bool _isSave;

	/// <summary>
	/// Selected private conversation. SendChat needs it for Personal. Adds and deletes reset it to
	/// _privateList[0].
	/// </summary>
	private ChatManage.PGPrivateChatInfo _curPrivateTarget;

	private static ChatManage _instance;

	public RPGManage _rpgDelegate;

	/// <summary>
	/// Whether the player-data bar was showing when the big panel hid it. CloseChatView restores
	/// the bar only in that case.
	/// </summary>
	private bool _isOpen;

	/// <summary>
	/// Preview lines, newest at index 0, at most 4.
	/// </summary>
	private List<string> _smallMsglist = new List<string>();

	public int PublicUsedCount
	{
		get
		{
			return this._publicUsedCount;
		}
	}

	public int PublicTotalCount
	{
		get
		{
			return this._publicTotalCount;
		}
	}

	/// <summary>
	/// Builds one NGUI colour-tagged preview line for the small view. Private messages never appear
	/// in the preview. "[-]" closes the colour opened by the channel prefix.
	/// </summary>
	private void AddSmallMsg(ChatChannelType type, string nickName, PublicChatType cType, string msg)
	{
		if (type == ChatChannelType.Personal)
		{
			return;
		}
		string text = string.Empty;
		if (type == ChatChannelType.Public)
		{
			text += Language.Get("[FFFF00][世界]", new object[0]);
		}
		else if (type == ChatChannelType.Society)
		{
			text += Language.Get("[00FF00][军团]", new object[0]);
		}
		else
		{
			text += Language.Get("[FF3232][私聊]", new object[0]);
		}
		// System messages get a red system label in place of the sender name, so nickName is
		// ignored for them.
		if (cType == PublicChatType.SystemChat)
		{
			text = text + Language.Get("[-][FF0000][系统]:", new object[0]) + msg;
			text += "[-]";
		}
		else
		{
			string str = text;
			text = str + " [" + nickName + "]: " + msg;
			text += "[-]";
		}
		// Adds at the front and drops from the end. A fifth message pushes out the oldest of the
		// four.
		this._smallMsglist.Insert(0, text);
		while (this._smallMsglist.Count > 4)
		{
			this._smallMsglist.RemoveAt(this._smallMsglist.Count - 1);
		}
	}

	/// <summary>
	/// Linear search by roleId. Returns null when no conversation exists for that player.
	/// </summary>
	public ChatManage.PGPrivateChatInfo GetPrivateChatForTarget(long roleId)
	{
		foreach (ChatManage.PGPrivateChatInfo current in this._privateList)
		{
			if (current._target.roleId == roleId)
			{
				return current;
			}
		}
		return null;
	}

	public ChatManage.PGPrivateChatInfo CurPrivateTarget
	{
		get
		{
			return this._curPrivateTarget;
		}
	}

	/// <summary>
	/// Lazily creates a GameObject that persists across scene loads and carries the single
	/// ChatManage component.
	/// </summary>
	public static ChatManage Instance
	{
		get
		{
			if (ChatManage._instance == null && ChatManage._instance == null)
			{
				GameObject gameObject = new GameObject("ChatManage");
				UnityEngine.Object.DontDestroyOnLoad(gameObject);
				ChatManage._instance = gameObject.AddComponent<ChatManage>();
			}
			return ChatManage._instance;
		}
	}

	/// <summary>
	/// Clears the views, destroys the object and nulls the field, so the next Instance access
	/// builds a fresh manager with empty lists.
	/// </summary>
	public static void Deleate()
	{
		if (ChatManage._instance != null)
		{
			ChatManage._instance.Clear();
			UnityEngine.Object.Destroy(ChatManage._instance.gameObject);
			ChatManage._instance = null;
		}
	}

	/// <summary>
	/// Destroys only the panel objects. The message lists and shield list are kept.
	/// </summary>
	public void Clear()
	{
		if (this._chatView != null)
		{
			PGResouceManage.Instance.DestroyRes(this._chatView.gameObject, 0f);
		}
		if (this._smallChatView != null)
		{
			PGResouceManage.Instance.DestroyRes(this._smallChatView.gameObject, 0f);
		}
	}

	public void Init()
	{
		this.LoadChat();
	}

	public void Update()
	{
		if (this._isSave)
		{
			this._isSave = false;
			this.SaveChat();
		}
	}

	public void OnEnable()
	{
		// Registers for server packets while enabled. OnDisable removes the same handler.
		Game.getGame().AddReceiveDelegate(new Game.OnReceiveDelegate(this.OnReceiveEvent));
	}

	public void OnDisable()
	{
		Game.getGame().RemoveReceiveDelegate(new Game.OnReceiveDelegate(this.OnReceiveEvent));
	}

	/// <summary>
	/// Snapshot of the local player used as the sender of locally created messages.
	/// </summary>
	private RoleCardInfo MyRoleCardInfo()
	{
		return new RoleCardInfo
		{
			roleIcon = Game.getGame()._playerInfo.IconId,
			roleId = Game.getGame()._playerInfo._roleId,
			roleLevel = Game.getGame()._playerInfo._level,
			roleModelQuality = Game.getGame()._playerInfo._modelQualityLevel,
			roleName = Game.getGame()._playerInfo._nickName,
			titleId = Game.getGame()._playerInfo._playerTitleMG._curTitleID,
			vipLevel = Game.getGame()._playerInfo._VIP
		};
	}

	/// <summary>
	/// Sends the request only if the player is not already shielded and is not the local player.
	/// _shieldList changes only when the server confirms in OnReceiveEvent.
	/// </summary>
	public void Shield(long roleId)
	{
		if (!this.CheckIsShiedlPlayer(roleId) && Game.getGame()._roleID != roleId)
		{
			Game.getGame().SendRequestShieldPlayer(roleId);
		}
	}

	public void CancelShield(long roleId)
	{
		if (this.CheckIsShiedlPlayer(roleId) && Game.getGame()._roleID != roleId)
		{
			Game.getGame().SendRequestUnshieldPlayer(roleId);
		}
	}

	/// <summary>
	/// The small view's text is built by walking _smallMsglist backwards, so the newest line ends
	/// up at the bottom. Each line ends with a newline.
	/// </summary>
	public void UpdateChatView()
	{
		if (this._chatView != null)
		{
			this._chatView.UpdateView();
		}
		if (this._smallChatView != null)
		{
			string text = string.Empty;
			for (int i = this._smallMsglist.Count - 1; i >= 0; i--)
			{
				text += this._smallMsglist[i];
				text += "\n";
			}
			this._smallChatView.SetLabel(text);
			this._smallChatView.SetNew(this.IsNewPersonChat());
		}
	}

	/// <summary>
	/// Dereferences info.sender, so callers must pass a message with a sender. OnReceiveEvent
	/// filters out messages without one.
	/// </summary>
	public void AddChat(ChatChannelType type, ChatInfo info)
	{
		if (type == ChatChannelType.Personal)
		{
			this.AddPrivateChat(info);
		}
		else if (type == ChatChannelType.Public)
		{
			this.AddPublicChat(info);
		}
		else if (type == ChatChannelType.Society)
		{
			this.AddSocietyChat(info);
		}
		this.NotifySave();
		this.AddSmallMsg(type, info.sender.roleName, info.chatType, info.chatContent);
		this.UpdateChatView();
	}

	/// <summary>
	/// Passing null only trims the list.
	/// </summary>
	public void AddPublicChat(ChatInfo info)
	{
		if (info != null)
		{
			this._publicChatList.Insert(0, ChatManage.PGChatInfo.My(info));
		}
		while (this._publicChatList.Count > 50)
		{
			this._publicChatList.RemoveAt(this._publicChatList.Count - 1);
		}
	}

	public ChatManage.PGPrivateChatInfo GetDefPrivateChatInfo()
	{
		if (this._privateList.Count > 0)
		{
			return this._privateList[0];
		}
		return null;
	}

	/// <summary>
	/// After removal, the first remaining conversation becomes current, or null if none are left.
	/// </summary>
	public void DelPrivateChat(RoleCardInfo target)
	{
		if (target == null)
		{
			return;
		}
		ChatManage.PGPrivateChatInfo privateChatForTarget = this.GetPrivateChatForTarget(target.roleId);
		if (privateChatForTarget != null)
		{
			this._privateList.Remove(privateChatForTarget);
		}
		this._curPrivateTarget = this.GetDefPrivateChatInfo();
		this.NotifySave();
		this.UpdateChatView();
	}

	/// <summary>
	/// Finds or opens the conversation with target. A new one goes to the front, is not marked
	/// unread and becomes current. An existing one is returned without changing the current
	/// selection.
	/// </summary>
	public ChatManage.PGPrivateChatInfo AddPrivateChat(RoleCardInfo target)
	{
		if (target == null)
		{
			return null;
		}
		ChatManage.PGPrivateChatInfo privateChatForTarget = this.GetPrivateChatForTarget(target.roleId);
		if (privateChatForTarget == null)
		{
			ChatManage.PGPrivateChatInfo pGPrivateChatInfo = new ChatManage.PGPrivateChatInfo();
			pGPrivateChatInfo._target = target;
			pGPrivateChatInfo._isNewChat = false;
			this._privateList.Insert(0, pGPrivateChatInfo);
			this._curPrivateTarget = this.GetDefPrivateChatInfo();
			return pGPrivateChatInfo;
		}
		return privateChatForTarget;
	}

	/// <summary>
	/// Files an incoming or echoed private message under the other party, as chosen by GetTarget.
	/// The conversation is marked unread. A conversation created here goes to the front and becomes
	/// current; an existing one keeps its place in the list.
	/// </summary>
	public void AddPrivateChat(ChatInfo info)
	{
		if (info != null)
		{
			// System messages go into whichever conversation is current and skip the 50-entry
			// trim. They are dropped when no conversation is selected.
			if (info.chatType == PublicChatType.SystemChat)
			{
				if (this._curPrivateTarget != null)
				{
					ChatManage.PGChatInfo item = ChatManage.PGChatInfo.My(info);
					this._curPrivateTarget._list.Insert(0, item);
				}
				return;
			}
			ChatManage.PGChatInfo pGChatInfo = ChatManage.PGChatInfo.My(info);
			// With no other party (both ends are the local player, or null), the message is
			// discarded.
			if (pGChatInfo.GetTarget() == null)
			{
				return;
			}
			ChatManage.PGPrivateChatInfo privateChatForTarget = this.GetPrivateChatForTarget(pGChatInfo.GetTarget().roleId);
			if (privateChatForTarget == null)
			{
				ChatManage.PGPrivateChatInfo pGPrivateChatInfo = new ChatManage.PGPrivateChatInfo();
				pGPrivateChatInfo._target = pGChatInfo.GetTarget();
				pGPrivateChatInfo._isNewChat = true;
				pGPrivateChatInfo._list.Insert(0, pGChatInfo);
				privateChatForTarget = pGPrivateChatInfo;
				this._privateList.Insert(0, pGPrivateChatInfo);
				this._curPrivateTarget = this.GetDefPrivateChatInfo();
			}
			else
			{
				privateChatForTarget._isNewChat = true;
				privateChatForTarget._list.Insert(0, pGChatInfo);
			}
			// The trim runs for both the new and the existing conversation.
			while (privateChatForTarget._list.Count > 50)
			{
				privateChatForTarget._list.RemoveAt(privateChatForTarget._list.Count - 1);
			}
		}
	}

	public void AddSocietyChat(ChatInfo info)
	{
		if (info != null)
		{
			this._societyChatList.Insert(0, ChatManage.PGChatInfo.My(info));
		}
		while (this._societyChatList.Count > 50)
		{
			this._societyChatList.RemoveAt(this._societyChatList.Count - 1);
		}
	}

	/// <summary>
	/// Walks the public list from newest, skipping system messages and other players' messages. The
	/// first own message found decides: true if its local _dTime is under 10 seconds old. For
	/// example, 4 s old gives true and 12 s old gives false. Math.Abs keeps a backwards clock
	/// change from counting as old.
	/// </summary>
	public bool IsPublicRepeat(string msg, int seconds = 10)
	{
		foreach (ChatManage.PGChatInfo current in this._publicChatList)
		{
			DateTime dTime = current._dTime;
			DateTime now = DateTime.Now;
			TimeSpan timeSpan = now - dTime;
			if (current._chatType == PublicChatType.SystemChat || current._sender.roleId != Game.getGame()._playerInfo._roleId)
			{
				continue;
			}
			if (Math.Abs(timeSpan.TotalSeconds) >= 10.0)
			{
				return false;
			}
			return true;
		}
		return false;
	}

	/// <summary>
	/// Local-only notice shown in the public channel as if sent by the local player. Nothing is
	/// sent to the server.
	/// </summary>
	public void AddSystemChat(string msg)
	{
		ChatInfo info = new ChatInfo
		{
			chatContent = msg,
			chatType = PublicChatType.SystemChat,
			sender = this.MyRoleCardInfo(),
			receiver = null,
			sendTime = WSTools.CurTimeForJava()
		};
		this.AddChat(ChatChannelType.Public, info);
	}

	/// <summary>
	/// Rejects empty text. For Personal, it requires a selected, unshielded target and adds the
	/// message locally before sending. For Society, it requires membership. For Public, it
	/// optionally enforces the repeat check. Public and society messages appear only when the
	/// server echoes them back.
	/// </summary>
	public void SendChat(ChatChannelType channelType, string msg, PublicChatType chatType, bool isQueryRepeat)
	{
		if (msg.Length < 1)
		{
			WSMessageDlg.DoModal(Language.Get("聊天内容不用为空", new object[0]), true);
			return;
		}
		SendChatInfoRequest sendChatInfoRequest = new SendChatInfoRequest();
		if (channelType == ChatChannelType.Personal)
		{
			if (this._curPrivateTarget == null)
			{
				WSMessageDlg.DoModal(Language.Get("请选择私聊对象", new object[0]), true);
				return;
			}
			if (this.CheckIsShiedlPlayer(this._curPrivateTarget._target.roleId))
			{
				WSMessageDlg.DoModal(Language.Get("对方已经在你的屏蔽列表中", new object[0]), true);
				return;
			}
			ChatInfo info = new ChatInfo
			{
				chatContent = msg,
				chatType = chatType,
				sender = this.MyRoleCardInfo(),
				receiver = this._curPrivateTarget._target,
				sendTime = WSTools.CurTimeForJava()
			};
			// The local echo is needed because OnReceiveEvent ignores the server's copy of the
			// local player's own private messages.
			this.AddChat(channelType, info);
			sendChatInfoRequest.roleId = this._curPrivateTarget._target.roleId;
		}
		else if (channelType == ChatChannelType.Society)
		{
			// A society id below 1 is treated as not belonging to any society.
			if (Game.getGame()._playerInfo._societyInfo._baseInfo._id < 1L)
			{
				WSMessageDlg.DoModal(Language.Get("请先加入军团", new object[0]), true);
				return;
			}
		}
		else if (channelType == ChatChannelType.Public && isQueryRepeat && this.IsPublicRepeat(msg, 10))
		{
			// The refusal is shown as a local system message, and the request is not sent.
			this.AddSystemChat(Language.Get("10秒内不能连续发送消息", new object[0]));
			return;
		}
		sendChatInfoRequest.channelType = channelType;
		sendChatInfoRequest.chatContent = msg;
		sendChatInfoRequest.chatType = chatType;
		Stream stream = new MemoryStream();
		Serializer.Serialize<SendChatInfoRequest>(stream, sendChatInfoRequest);
		// Rewinds the stream after serializing so Game.Send reads the request from its start.
		stream.Seek(0L, SeekOrigin.Begin);
		Game.getGame().Send(17002, stream, false);
	}

	public bool CheckIsShiedlPlayer(long roleId)
	{
		bool result = false;
		foreach (RoleCardInfo current in this._shieldList)
		{
			if (current.roleId == roleId)
			{
				result = true;
				break;
			}
		}
		return result;
	}

	/// <summary>
	/// Requests the full shield list. The reply replaces _shieldList in the CHANNEL_SHIELD_LIST
	/// case.
	/// </summary>
	public void SendRequestShieldList()
	{
		ShowScreenChatsRequest showScreenChatsRequest = new ShowScreenChatsRequest();
		Stream stream = new MemoryStream();
		Serializer.Serialize<ShowScreenChatsRequest>(stream, showScreenChatsRequest);
		stream.Seek(0L, SeekOrigin.Begin);
		Game.getGame().Send(17001, stream, true);
	}

	/// <summary>
	/// Can go negative if the player's count exceeds the limit. For example, with a limit of 10 and
	/// a count of 3, the result is 7.
	/// </summary>
	public int SurplusChatCount()
	{
		return ChatManage.PUBULIC_MAC_COUNT - Game.getGame()._playerInfo._publicChatCount;
	}

	/// <summary>
	/// True if any conversation is unread. Drives the "new" marker on the small view.
	/// </summary>
	public bool IsNewPersonChat()
	{
		bool result = false;
		foreach (ChatManage.PGPrivateChatInfo current in this._privateList)
		{
			if (current._isNewChat)
			{
				result = true;
				break;
			}
		}
		return result;
	}

	public bool IsNewPersonChatForTarget(long roleId)
	{
		ChatManage.PGPrivateChatInfo privateChatForTarget = this.GetPrivateChatForTarget(roleId);
		return privateChatForTarget != null && privateChatForTarget._isNewChat;
	}

	/// <summary>
	/// Schedules a save even when no conversation exists for roleId.
	/// </summary>
	public void CancelNewPersonChatForTarget(long roleId)
	{
		ChatManage.PGPrivateChatInfo privateChatForTarget = this.GetPrivateChatForTarget(roleId);
		if (privateChatForTarget != null)
		{
			privateChatForTarget._isNewChat = false;
		}
		this.NotifySave();
	}

	/// <summary>
	/// Assumes _chatView exists.
	/// </summary>
	public void SetChatActive(bool b)
	{
		NGUITools.SetActive(this._chatView.gameObject, b);
	}

	/// <summary>
	/// Each file is loaded independently, and a missing file keeps the current list. An exception
	/// is swallowed, so lists loaded before the failure stay replaced and _curPrivateTarget is not
	/// reset.
	/// </summary>
	public void LoadChat()
	{
		try
		{
			string path = Global.FOLDER_USER + "/chat_public.dat";
			FileInfo fileInfo = new FileInfo(path);
			if (fileInfo.Exists)
			{
				GenericSerializer<ChatManage.PGChatInfo> genericSerializer = new GenericSerializer<ChatManage.PGChatInfo>(GenericSerializer<ChatManage.PGChatInfo>.Format.XML);
				this._publicChatList = genericSerializer.DeSerializeList(path);
			}
			path = Global.FOLDER_USER + "/chat_Society.dat";
			fileInfo = new FileInfo(path);
			if (fileInfo.Exists)
			{
				GenericSerializer<ChatManage.PGChatInfo> genericSerializer2 = new GenericSerializer<ChatManage.PGChatInfo>(GenericSerializer<ChatManage.PGChatInfo>.Format.XML);
				this._societyChatList = genericSerializer2.DeSerializeList(path);
			}
			path = Global.FOLDER_USER + "/chat_private.dat";
			fileInfo = new FileInfo(path);
			if (fileInfo.Exists)
			{
				GenericSerializer<ChatManage.PGPrivateChatInfo> genericSerializer3 = new GenericSerializer<ChatManage.PGPrivateChatInfo>(GenericSerializer<ChatManage.PGPrivateChatInfo>.Format.XML);
				this._privateList = genericSerializer3.DeSerializeList(path);
			}
			this._curPrivateTarget = this.GetDefPrivateChatInfo();
		}
		catch
		{
		}
	}

	public void NotifySave()
	{
		this._isSave = true;
	}

	/// <summary>
	/// Converts _sendTime with WSTools.DateTimeSince1970AddMilliseconds and keeps messages at most
	/// hours old. With hours = 3, a message 2.5 h old passes and one 3.5 h old fails.
	/// </summary>
	public bool IsSave(ChatManage.PGChatInfo info, int hours)
	{
		DateTime d = WSTools.DateTimeSince1970AddMilliseconds(info._sendTime);
		DateTime now = DateTime.Now;
		TimeSpan timeSpan = now - d;
		return timeSpan.TotalHours <= (double)hours;
	}

	/// <summary>
	/// Writes public messages up to 3 hours old, society messages up to 6 hours old, and every
	/// private conversation. The in-memory lists are not filtered. Any exception is swallowed and
	/// the write is skipped silently.
	/// </summary>
	public void SaveChat()
	{
		try
		{
			List<ChatManage.PGChatInfo> list = new List<ChatManage.PGChatInfo>();
			foreach (ChatManage.PGChatInfo current in this._publicChatList)
			{
				if (this.IsSave(current, 3))
				{
					list.Add(current);
				}
			}
			List<ChatManage.PGChatInfo> list2 = new List<ChatManage.PGChatInfo>();
			foreach (ChatManage.PGChatInfo current2 in this._societyChatList)
			{
				if (this.IsSave(current2, 6))
				{
					list2.Add(current2);
				}
			}
			string path = Global.FOLDER_USER + "/chat_public.dat";
			GenericSerializer<ChatManage.PGChatInfo> genericSerializer = new GenericSerializer<ChatManage.PGChatInfo>(GenericSerializer<ChatManage.PGChatInfo>.Format.XML);
			genericSerializer.SerializeList(path, list);
			path = Global.FOLDER_USER + "/chat_Society.dat";
			GenericSerializer<ChatManage.PGChatInfo> genericSerializer2 = new GenericSerializer<ChatManage.PGChatInfo>(GenericSerializer<ChatManage.PGChatInfo>.Format.XML);
			genericSerializer2.SerializeList(path, list2);
			path = Global.FOLDER_USER + "/chat_private.dat";
			GenericSerializer<ChatManage.PGPrivateChatInfo> genericSerializer3 = new GenericSerializer<ChatManage.PGPrivateChatInfo>(GenericSerializer<ChatManage.PGPrivateChatInfo>.Format.XML);
			genericSerializer3.SerializeList(path, this._privateList);
		}
		catch
		{
		}
	}

	public void OnReceiveEvent(int cmd, byte[] data)
	{
		// Dispatches server packets by command id. Commands not listed here are ignored.
		switch ((CMD)cmd)
		{
		case CMD.CHANNEL_SHIELD_LIST:
		{
			ShowScreenChatsResponse showScreenChatsResponse = Serializer.Deserialize<ShowScreenChatsResponse>(Game.BytesToStream(data));
			Game.DebugPort(CMD.CHANNEL_SHIELD_LIST, showScreenChatsResponse, 1);
			// State 0 is handled as success. Any other state shows the server's message in a
			// dialog.
			if (showScreenChatsResponse.messageResponse.state == 0)
			{
				// Replaces the whole shield list with the server's copy.
				if (this._shieldList.Count > 0)
				{
					this._shieldList.Clear();
				}
				this._shieldList.AddRange(showScreenChatsResponse.screenChatsList.GetRange(0, showScreenChatsResponse.screenChatsList.Count));
				this.UpdateChatView();
			}
			else
			{
				WSMessageDlg.DoModal(showScreenChatsResponse.messageResponse.msg, true);
			}
			break;
		}
		case CMD.CHANNEL_SHIELD_PLAYER:
		{
			ScreenChatResponse screenChatResponse = Serializer.Deserialize<ScreenChatResponse>(Game.BytesToStream(data));
			if (screenChatResponse.messageResponse.state == 0)
			{
				// Appends the card the server returns. The list is not checked for duplicates.
				this._shieldList.Add(screenChatResponse.screenChats);
				this.UpdateChatView();
			}
			break;
		}
		case CMD.CHANNEL_UNSHIELD_PLAYER:
		{
			RemoveScreenChatResponse removeScreenChatResponse = Serializer.Deserialize<RemoveScreenChatResponse>(Game.BytesToStream(data));
			if (removeScreenChatResponse.messageResponse.state == 0)
			{
				RoleCardInfo roleCardInfo = null;
				// Removes the first entry whose roleId matches the server's reply, then refreshes
				// whether or not one was found.
				foreach (RoleCardInfo current in this._shieldList)
				{
					if (current.roleId == removeScreenChatResponse.roleId)
					{
						roleCardInfo = current;
						break;
					}
				}
				if (roleCardInfo != null)
				{
					this._shieldList.Remove(roleCardInfo);
				}
				this.UpdateChatView();
			}
			break;
		}
		case CMD.CHANNEL_SEND_CHAT:
		{
			SendChatInfoResponse sendChatInfoResponse = Serializer.Deserialize<SendChatInfoResponse>(Game.BytesToStream(data));
			if (sendChatInfoResponse.messageResponse.state != 0)
			{
				WSMessageDlg.DoModal(sendChatInfoResponse.messageResponse.msg, true);
			}
			else
			{
				for (int i = 0; i < sendChatInfoResponse.chatInfo.Count; i++)
				{
					ChatInfo chatInfo = sendChatInfoResponse.chatInfo[i];
					if (chatInfo != null && chatInfo.sender != null)
					{
						// Skips the local player's own private messages, because SendChat already
						// added them. Own public and society messages are added only here.
						if (sendChatInfoResponse.channelType != ChatChannelType.Personal || chatInfo.sender.roleId != Game.getGame()._playerInfo._roleId)
						{
							this.AddChat(sendChatInfoResponse.channelType, sendChatInfoResponse.chatInfo[i]);
							Debug.Log(string.Concat(new object[]
							{
								"消息 ",
								sendChatInfoResponse.channelType,
								" ",
								sendChatInfoResponse.chatInfo[i].chatContent
							}));
						}
					}
				}
			}
			break;
		}
		case CMD.CHANNEL_PUBLIC_COUNT:
		{
			ChatCountResponse chatCountResponse = Serializer.Deserialize<ChatCountResponse>(Game.BytesToStream(data));
			Game.DebugPort(CMD.CHANNEL_PUBLIC_COUNT, chatCountResponse, 1);
			this._publicUsedCount = chatCountResponse.usedCount;
			this._publicTotalCount = chatCountResponse.totalCount;
			if (this._chatView != null)
			{
				this._chatView.UpdateCount();
			}
			break;
		}
		}
	}

	public void MessageBoxCallback(int userData, int btIndex)
	{
		if (userData == 789 && btIndex == 1)
		{
			if (!this._rpgDelegate.CheckPlayerDiamond(1))
			{
				return;
			}
		}
	}

	/// <summary>
	/// Ignores the local player's own card. Otherwise it instantiates the contact card under the
	/// centre anchor and fills it in.
	/// </summary>
	public void OpenRoleCard(RoleCardInfo roleCard)
	{
		if (roleCard.roleId == Game.getGame()._roleID)
		{
			return;
		}
		GameObject original = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/Contacts/UIContactsCard", ".prefab", typeof(GameObject), false);
		GameObject gameObject = UIRootManage.AddChild(UIRootManage.Instance._anchorCenter.gameObject, original, null, UIRootManage.UIType.UI_TYPE_ROLE_CARD, UIPageName.None);
		UIContactsCard component = gameObject.GetComponent<UIContactsCard>();
		component.UpdateInfo(roleCard, this._rpgDelegate, null);
	}

	public void OpenChatView()
	{
		this.OpenChatView(ChatManage._curChannel, null);
	}

	/// <summary>
	/// Entering the Personal tab selects the first conversation if none is selected and marks the
	/// selection read.
	/// </summary>
	public void ChangeTab(ChatManage.ChannelTag tag)
	{
		if (tag == ChatManage.ChannelTag.Personal)
		{
			if (this._curPrivateTarget == null)
			{
				this._curPrivateTarget = this.GetDefPrivateChatInfo();
			}
			if (this._curPrivateTarget != null)
			{
				this._curPrivateTarget._isNewChat = false;
				this.NotifySave();
			}
		}
		else if (tag == ChatManage.ChannelTag.Shield)
		{
		}
	}

	/// <summary>
	/// The panel is created once. On creation, the player-data bar is hidden and whether it was
	/// showing is remembered. For Personal, the target's conversation becomes current; with a null
	/// target, AddPrivateChat returns null, so the selection becomes null.
	/// </summary>
	public void OpenChatView(ChatManage.ChannelTag type, RoleCardInfo target = null)
	{
		if (this._chatView == null)
		{
			GameObject original = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/Channel/UIChannelPanel", ".prefab", typeof(GameObject), false);
			GameObject gameObject = UIRootManage.AddChild(UIRootManage.Instance._anchorCenter.gameObject, original, null, UIRootManage.UIType.UI_TYPE_CHAT, UIPageName.None);
			this._chatView = gameObject.GetComponent<UIChannelPanel>();
			this._chatView.init(this._rpgDelegate);
			if (this._rpgDelegate != null)
			{
				this._isOpen = this._rpgDelegate._playerDataScript._show;
				this._rpgDelegate._playerDataScript.Disappear();
			}
		}
		if (type == ChatManage.ChannelTag.Personal)
		{
			this._curPrivateTarget = this.AddPrivateChat(target);
			if (this._curPrivateTarget != null)
			{
				this._curPrivateTarget._isNewChat = false;
				this.NotifySave();
			}
		}
		this._chatView.OpenWithTag(type);
		// The small preview is hidden while the large panel is open.
		this.CloseSmallChatView();
	}

	/// <summary>
	/// When no other windows are open, it restores the small view and the player-data bar if that
	/// bar was showing. Otherwise the small view returns only when the RPG delegate has a _jadeUI.
	/// </summary>
	public void CloseChatView()
	{
		if (this._chatView != null)
		{
			PGResouceManage.Instance.DestroyRes(this._chatView.gameObject, 0f);
		}
		if (Game.getGame()._windowCount <= 0)
		{
			this.OpenSmallChatView();
			if (this._isOpen && this._rpgDelegate != null)
			{
				this._rpgDelegate._playerDataScript.Appear(UserMoneyType.LX);
			}
		}
		else if (this._rpgDelegate != null && this._rpgDelegate._jadeUI != null)
		{
			this.OpenSmallChatView();
		}
	}

	/// <summary>
	/// Creates the preview once under the bottom-left anchor. Tapping it calls SmallCallback, which
	/// reopens the big panel on _curChannel.
	/// </summary>
	public void OpenSmallChatView()
	{
		if (this._smallChatView == null)
		{
			GameObject original = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/Channel/UIChannelSmall", ".prefab", typeof(GameObject), false);
			GameObject gameObject = UIRootManage.AddChild(UIRootManage.Instance._anchorBottomLeft.gameObject, original, null, UIRootManage.UIType.UI_TYPE_CHAT_SMALL, UIPageName.None);
			this._smallChatView = gameObject.GetComponent<UIChannelSmall>();
			this._smallChatView.Init(new OnDelegateWithNoArgs(this.SmallCallback));
		}
		NGUITools.SetActive(this._smallChatView.gameObject, true);
		this._smallChatView.SetNew(this.IsNewPersonChat());
	}

	public void CloseSmallChatView()
	{
		if (this._smallChatView != null)
		{
			NGUITools.SetActive(this._smallChatView.gameObject, false);
		}
	}

	public void SmallCallback()
	{
		this.OpenChatView();
	}

	public void OpenUrl(string url)
	{
		if (this._rpgDelegate != null)
		{
			this._rpgDelegate.OpenUrl(url);
		}
	}

	/// <summary>
	/// UI tabs. Shield has no matching chat channel and only shows the shield list.
	/// </summary>
	public enum ChannelTag
	{
		Public,
		Society,
		Personal,
		Shield
	}

	/// <summary>
	/// Stored form of a message, serialized to the history files.
	/// </summary>
	public class PGChatInfo
	{
		public RoleCardInfo _sender;

		public long _sendTime;

		public string _content;

		public RoleCardInfo _receiver;

		public PublicChatType _chatType;

		/// <summary>
		/// Local clock time when the message was stored. IsPublicRepeat uses it, while IsSave uses
		/// _sendTime.
		/// </summary>
		public DateTime _dTime;

		/// <summary>
		/// System text is wrapped in a red colour tag, so "hi" is stored as "[FF0000]hi[-]".
		/// </summary>
		public static ChatManage.PGChatInfo My(ChatInfo info)
		{
			return new ChatManage.PGChatInfo
			{
				_sender = info.sender,
				_sendTime = info.sendTime,
				_content = ((info.chatType != PublicChatType.SystemChat) ? info.chatContent : ("[FF0000]" + info.chatContent + "[-]")),
				_receiver = info.receiver,
				_chatType = info.chatType,
				_dTime = DateTime.Now
			};
		}

		/// <summary>
		/// Picks the other party of a private message: the sender if it is not the local player,
		/// otherwise the receiver if it is not the local player, otherwise null.
		/// </summary>
		public RoleCardInfo GetTarget()
		{
			if (this._sender != null && this._sender.roleId != Game.getGame()._roleID)
			{
				return this._sender;
			}
			if (this._receiver != null && this._receiver.roleId != Game.getGame()._roleID)
			{
				return this._receiver;
			}
			return null;
		}
	}

	/// <summary>
	/// One private conversation: the other player, an unread flag and messages newest first.
	/// </summary>
	public class PGPrivateChatInfo
	{
		public RoleCardInfo _target;

		public bool _isNewChat;

		public List<ChatManage.PGChatInfo> _list = new List<ChatManage.PGChatInfo>();
	}
}
