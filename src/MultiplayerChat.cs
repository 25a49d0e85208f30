using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One chat line and how long it stays on screen.
/// </summary>
public class ChatMessage {

	public string senderName;
	public string text;
	public float timer;
	public int senderTeamID;
}

/// <summary>
/// The match chat: a sent line reaches the room through an RPC; a team line reaches only the
/// sender's team.
/// </summary>
public class MultiplayerChat : Photon.MonoBehaviour {

	public List<ChatMessage> messages = new List<ChatMessage>();
	public float messageTime = 10f;
	public int messagesLimit = 5;
	private bool teamOnly;

	public void TeamChat() { teamOnly = true; }
	public void Chat() { teamOnly = false; }

	public void SendChat_NGUI(string text)
	{
		if (text.Trim() == "")
			return;
		photonView.RPC("AddChatMessage", PhotonTargets.All, PhotonNetwork.player.NickName, text, GameSettings.ourTeam, teamOnly);
	}

	[PunRPC]
	void AddChatMessage(string senderName, string text, int senderTeamID, bool toTeam)
	{
		if (toTeam && senderTeamID != GameSettings.ourTeam)
			return;
		messages.Insert(0, new ChatMessage { senderName = senderName, text = text, timer = messageTime, senderTeamID = senderTeamID });
		if (messages.Count > messagesLimit)
			messages.RemoveAt(messages.Count - 1);
		GameSettings.updateChatMessages = true;
	}

	void Update()
	{
		foreach (ChatMessage m in messages)
		{
			if (m.timer <= 0f)
				continue;
			m.timer -= Time.deltaTime;
			if (m.timer <= 0f)
				GameSettings.updateChatMessages = true;
		}
	}
}
