/*
 * Models one timeline entry and the list that holds all of a user's entries. TimelineData saves
 * and loads itself field by field through Easy Save (ES2Type). It derives its display strings,
 * profile kind, NPC id and vote state from its sender string and npcid. ProceedData marks an entry
 * handled, passes it to the shared list's highlight lists, and posts tier 5 and higher entries to
 * the world timeline as JSON. TimelineDataList loads, trims and saves the entries, and seeds tip
 * entries when storage is empty or unreadable. It also adds pending honour and evil to the user's
 * nonProceed totals.
 */
using UnityEngine;
using System.Linq;
using System;
using System.Collections.Generic;
using LitJson;

namespace TheLogData
{
	/// <summary>
	/// The sender string picks the branch in each Get method. "none", "player", "adventure",
	/// "delivery" and the team-related senders have fixed handling, and any other value is used
	/// directly as an NPC id.
	/// </summary>
	public class TimelineData : ES2Type
	{
		public delegate void OnUpdateVoteData ();
		public OnUpdateVoteData onUpdateVoteData;

		public int eventID;
		public string sender;
		public string npcid;
		public Dictionary<Character_Parts,string> character_parts;
		public string name;
		public string teamname;
		public string datetime;
		public long issuedAt;
		public string desc;
		public string tag;
		public int tier;
		public int teamid;
		public string itemImage;
		public string infoImage;
		public bool isNewData;
		public bool isProceed;
		public int isVote;
		public int vote_ID;
		public int selectVote;
		public long result_diamond;
		public long result_gold;
		public int result_honor;
		public int result_evil;
		public int result_title;
		public int result_exp;
		public int result_artifact;
		public int result_artifact_grade;
		public int result_item;
		public int result_itemqty;
		public int result_advertise;
		public int result_shiphp;
		public int result_sailbackid;
		public int result_gate;
		public int effectId;
		public bool shareworld;

		/// <summary>
		/// Strings start empty rather than null because several methods compare against
		/// string.Empty. Read builds through this constructor, so fields it does not load keep
		/// these defaults, such as result_itemqty = 1.
		/// </summary>
		public TimelineData() : base (typeof(TimelineData))
		{
			name = string.Empty;
			teamname = string.Empty;
			npcid = string.Empty;
			datetime = string.Empty;
			sender = string.Empty;
			desc = string.Empty;
			tag = string.Empty;
			itemImage = string.Empty;
			infoImage = string.Empty;
			result_itemqty = 1;
			teamid = -1;
			vote_ID = 0;

			isNewData = true;
			isProceed = false;
			isVote = 0;
			shareworld = false;

			character_parts = new Dictionary<Character_Parts, string> ();
		}
		
		/// <summary>
		/// The field order here must match Read exactly. issuedAt, result_itemqty,
		/// result_sailbackid, result_gate and effectId are not stored, so they come back as
		/// constructor defaults.
		/// </summary>
		public override void Write (object data, ES2Writer writer) {
			TimelineData tdata = (TimelineData) data;
			writer.Write (tdata.eventID);
			writer.Write (tdata.sender);
			writer.Write (tdata.npcid);
			writer.Write<Character_Parts,string>( tdata.character_parts );
			writer.Write (tdata.name);
			writer.Write (tdata.teamname);
			writer.Write (tdata.datetime);
			writer.Write (tdata.desc);
			writer.Write (tdata.tag);
			writer.Write (tdata.tier);
			writer.Write (tdata.teamid);
			writer.Write (tdata.itemImage);
			writer.Write (tdata.infoImage);
			writer.Write (tdata.isNewData);
			writer.Write (tdata.isProceed);
			writer.Write (tdata.isVote);
			writer.Write (tdata.vote_ID);
			writer.Write (tdata.selectVote);
			writer.Write (tdata.result_gold);
			writer.Write (tdata.result_honor);
			writer.Write (tdata.result_evil);
			writer.Write (tdata.result_title);
			writer.Write (tdata.result_exp);
			writer.Write (tdata.result_artifact);
			writer.Write (tdata.result_artifact_grade);
			writer.Write (tdata.result_item);
			writer.Write (tdata.result_advertise);
			writer.Write (tdata.result_shiphp);
			writer.Write (tdata.shareworld);
			// result_diamond comes after shareworld rather than next to result_gold, and Read
			// reads it in the same last position.
			writer.Write (tdata.result_diamond);
		}
		
		public override object Read (ES2Reader reader)
		{
			TimelineData tdata = new TimelineData {
				eventID = reader.Read<int>(),
				sender = reader.Read<string>(),
				npcid = reader.Read<string>(),
				character_parts = reader.ReadDictionary<Character_Parts,string>(),
				name = reader.Read<string>(),
				teamname = reader.Read<string>(),
				datetime = reader.Read<string>(),
				desc = reader.Read<string>(),
				tag = reader.Read<string>(),
				tier = reader.Read<int>(),
				teamid = reader.Read<int>(),
				itemImage = reader.Read<string>(),
				infoImage = reader.Read<string>(),
				isNewData = reader.Read<bool>(),
				isProceed = reader.Read<bool>(),
				isVote = reader.Read<int>(),
				vote_ID = reader.Read<int>(),
				selectVote = reader.Read<int>(),
				result_gold = reader.Read<long>(),
				result_honor = reader.Read<int>(),
				result_evil = reader.Read<int>(),
				result_title = reader.Read<int>(),
				result_exp = reader.Read<int>(),
				result_artifact = reader.Read<int>(),
				result_artifact_grade = reader.Read<int>(),
				result_item = reader.Read<int>(),
				result_advertise = reader.Read<int>(),
				result_shiphp = reader.Read<int>(),
				shareworld = reader.Read<bool>(),
				result_diamond = reader.Read<long>()
			};
			return tdata;
		}

		/// <summary>
		/// For "adventure", an empty npcid keeps the stored name, "1000" shows the player's own
		/// name, and any other id is looked up as an NPC. Here and in the default branch, an
		/// unknown NPC id falls back to NPC "1".
		/// </summary>
		public string GetSenderName()
		{
			switch( sender )
			{
			case "none":
				return string.Empty;
				
			case "player":
				return Singleton<TheLog_DataManager>.instance.Data_UserInfo.name.Value;

			case "hero":
			case "sailback":
			case "summary":
			case "delivery":
			case "recruit":
			case "trade":
			case "shipbuild":
				return name;

			case "adventure":
				if(npcid == string.Empty) return name;
				if(npcid == "1000") return Singleton<TheLog_DataManager>.instance.Data_UserInfo.name.Value;

				var infonpc = Singleton<CSVDataManager>.instance.GetNPCInfo( npcid );
				if( null == infonpc ) infonpc = Singleton<CSVDataManager>.instance.GetNPCInfo( "1" );
				return infonpc.sender;

			default:
				var infodef = Singleton<CSVDataManager>.instance.GetNPCInfo( sender );
				if( null == infodef ) infodef = Singleton<CSVDataManager>.instance.GetNPCInfo( "1" );
				return infodef.sender;
			}
		}

		/// <summary>
		/// Follows the same branches as GetSenderName but gives the second line. That is the
		/// player's title after "@", the team name, or the NPC's from field wrapped in bracketed
		/// colour markup.
		/// </summary>
		public string GetSubSenderName()
		{
			switch( sender )
			{
			case "none":
				return string.Empty;

			case "player":
				return "@" + Singleton<TheLog_DataManager>.instance.Data_UserInfo.GetTitleText();

			case "hero":
			case "sailback":
			case "summary":
			case "delivery":
			case "recruit":
			case "trade":
			case "shipbuild":
				return teamname;

			case "adventure":
				if(npcid == "1000") return "@" + Singleton<TheLog_DataManager>.instance.Data_UserInfo.GetTitleText();
				return teamname;

			default:
				var info = Singleton<CSVDataManager>.instance.GetNPCInfo( sender );
				if( null == info ) info = Singleton<CSVDataManager>.instance.GetNPCInfo( "1" );
				return "[64686AFF]@" + info.from + "[-]";
			}
		}

		public string GetDateTime()
		{
			return datetime;
		}
		
		public string GetTag()
		{
			return "[1791DAFF]#" + tag + "[-]";
		}
		
		/// <summary>
		/// Appends one coloured line for each non-zero reward, in the order diamond, gold, honour,
		/// evil. Positive values get an explicit "+", and negative ones keep the minus from
		/// ToString("n0"). For example, result_gold = 12000 gives "+12,000", using the current
		/// culture's group separator.
		/// </summary>
		public string GetDescription()
		{
			string str = desc;
			str += "\n";


			// 정보
			if( 0 != result_diamond )
			{
				var unit = result_diamond > 0 ? "+" : string.Empty;
				str += string.Format( "\n[00DFFFFF] {0} : {1}[-]", Singleton<LocalizeSystem>.instance.GetSystemText("Text_Diamond"), unit + result_diamond.ToString("n0") );
			}
			// 정보
			if( 0 != result_gold )
			{
				var unit = result_gold > 0 ? "+" : string.Empty;
				str += string.Format( "\n[FA9600FF] {0} : {1}[-]", Singleton<LocalizeSystem>.instance.GetSystemText("Text_Gold"), unit + result_gold.ToString("n0") );
			}
			if( 0 != result_honor )
			{
				var unit = result_honor > 0 ? "+" : string.Empty;
				str += string.Format( "\n[FABD4AFF] {0} : {1}[-]", Singleton<LocalizeSystem>.instance.GetSystemText("Text_Honor"), unit + result_honor.ToString("n0") );
			}
			if( 0 != result_evil )
			{
				var unit = result_evil > 0 ? "+" : string.Empty;
				str += string.Format( "\n[E96151FF] {0} : {1}[-]", Singleton<LocalizeSystem>.instance.GetSystemText("Text_Evil"), unit + result_evil.ToString("n0") );
			}
			// This note is appended with no newline before it, right after the last reward line or
			// the blank line that follows desc.
			if( sender == "hero" || sender == "summary" )
				str += Singleton<LocalizeSystem>.instance.GetSystemText("Msg_Desc_WillApplyAfterSailback");
		
			return str;
		}

		/// <summary>
		/// npcid "1000" maps to the player's symbol for both adventure and delivery. This is the
		/// same case GetSenderName treats as the player.
		/// </summary>
		public TIMELINE_PROFILETYPE GetProfileType()
		{
			switch( sender )
			{
			case "none":
			case "sailback":
			case "shipbuild":
				return TIMELINE_PROFILETYPE.npc;
				
			case "player":
				return TIMELINE_PROFILETYPE.symbol;
				
			case "hero":
			case "summary":
			case "recruit":
			case "trade":
				return TIMELINE_PROFILETYPE.character;
				
			case "adventure":
				if(npcid == string.Empty) return TIMELINE_PROFILETYPE.character;
				if(npcid == "1000") return TIMELINE_PROFILETYPE.symbol;
				return TIMELINE_PROFILETYPE.npc;
				
			case "delivery":
				if(npcid == "1000") return TIMELINE_PROFILETYPE.symbol;
				return TIMELINE_PROFILETYPE.npc;
				
			default:
				return TIMELINE_PROFILETYPE.npc;
			}
		}

		/// <summary>
		/// Returns "1" for senders with no NPC of their own, including adventure entries whose
		/// npcid is empty or "1000". The default case returns the sender itself, matching
		/// GetSenderName's default lookup.
		/// </summary>
		public string GetNpcId()
		{
			switch( sender )
			{
			case "none":
			case "player":
			case "hero":
			case "summary":
			case "recruit":
			case "trade":
				return "1";
				
			case "sailback":
			case "shipbuild":
				return npcid;
				
			case "adventure":
				if(npcid == string.Empty) return "1";
				if(npcid == "1000") return "1";
				return npcid;
				
			case "delivery":
				if(npcid == "1000") return "1";
				return npcid;
				
			default:
				return sender;
			}
		}
		
		/// <summary>
		/// Returns -1 when there is no open vote, 0 while a vote is open and unanswered, or the
		/// selected option. A vote stays open for three hours after datetime, so an entry at 10:00
		/// checked at 13:30 has expired. Expiry, or an empty datetime, also sets isVote to 0, so
		/// later calls return -1 at once.
		/// </summary>
		public int GetVoteState()
		{
			if( isVote == 1 || isVote == 2 )
			{
				if( selectVote == 0 )
				{
					if(datetime != string.Empty)
					{
						// Convert.ToDateTime parses with the current culture and throws on text it
						// cannot read. The result is compared with local DateTime.Now.
						DateTime tlTime = System.Convert.ToDateTime( datetime );
						tlTime = tlTime.AddHours(3);
						
						if((DateTime.Now.Ticks)>tlTime.Ticks)
						{
							isVote=0;
							return -1;
						}
						return 0;
					}
					else
					{
						isVote=0;
						return -1;
					}
					
				}
				else
				{
					return selectVote;
				}
			}
			else
			{
				return -1;
			}
		}

		public string GetEarnItemImg()
		{
			var item = Singleton<CSVDataManager>.instance.GetItemInfo( result_item );
			if(null == item)
				return string.Empty;
			return item.icon;
		}

		public string GetNpcImg()
		{
			var item = Singleton<CSVDataManager>.instance.GetNPCInfo( GetNpcId() );
			if(null == item)
				return string.Empty;
			return item.icon;
		}

		/// <summary>
		/// Only the first call sets isProceed, shares tier 5+ entries and adds the entry to the
		/// highlights, so repeated calls add nothing twice. isNewData is cleared on every call, and
		/// the result is always true.
		/// </summary>
		public bool ProceedData()
		{
			if(false == isProceed)
			{
				isProceed = true;

				if( 5 <= tier )
					AutoUpload_WorldTimeline();
				Singleton<TheLog_DataManager>.instance.Data_Timeline.AddHotIssueData(this);
			}
			isNewData = false;
			return true;
		}

		/// <summary>
		/// Posts this entry as world-timeline type 2, with the JSON from Get_WorldTimeLineData and
		/// the current UTC time converted by QualalinLibrary.CSharpToJavaUTC. The empty catch
		/// swallows any exception, including one raised while building the JSON.
		/// </summary>
		public void AutoUpload_WorldTimeline()
		{
			try
			{
				var timeline = new Log_ProtoBuf_Data.TimelineEvent();
				timeline.issuedAt = QualalinLibrary.CSharpToJavaUTC(DateTime.UtcNow.Ticks);
				timeline.eventDesc = Get_WorldTimeLineData();

				var data = new Log_ProtoBuf_Data.SendWorldTimelineParam();
				data.type = 2;
				data.memo = string.Empty;
				data.timelineEvent = timeline;
				
				if(!shareworld)
				{
					// shareworld is set before the request is sent, so a second call shows the
					// already-shared dialogue instead of posting again.
					shareworld = true;
					LogNetworkController.instance.RequestPostWorldTimeLine( data, Response_RequestPostWorldTimeLine_Auto, Response_TimelinePost_Error );
				}
				else
				{
					var popup = new DialogueParameter();
					popup.type = DIALOGUE_TYPE.CONFIRM_ONLY;
					popup.spriteName = "icon_border";
					popup.message = Singleton<LocalizeSystem>.instance.GetSystemText( "Msg_Error_AlreadySharedTimeline" );
					PopUpDialogue.instance.AddDialogueParameter(popup);
				}
			}
			catch {}
		}

		void Response_TimelinePost_Error( string error )
		{
			DialogueParameter popup = new DialogueParameter();
			popup.type = DIALOGUE_TYPE.CONFIRM_ONLY;
			popup.spriteName = "icon_border";
			popup.message = Singleton<LocalizeSystem>.instance.GetSystemText( "Msg_Desc_NetworkError" );
			PopUpDialogue.instance.AddDialogueParameter(popup);
		}

		void Response_RequestPostWorldTimeLine_Auto( Log_ProtoBuf_Data.TimelineEvent data )
		{
			if( 0 == data.response.result )
			{
			}
		}

		/// <summary>
		/// Builds the JSON payload from the user's symbol and nickname plus one avatar source
		/// chosen by sender: character parts, the player's symbol, or an NPC image. For hero and
		/// recruit, all five parts must be present, because a missing key makes the indexer throw
		/// KeyNotFoundException.
		/// </summary>
		public string Get_WorldTimeLineData()
		{
			var data = new WorldTimeLineJsonData();
			data.mainsymbol.bg = Singleton<TheLog_DataManager>.instance.Data_UserInfo.symbol_bg_id.Value;
			data.mainsymbol.fg = Singleton<TheLog_DataManager>.instance.Data_UserInfo.symbol_fg_id.Value;
			data.nickname = Singleton<TheLog_DataManager>.instance.Data_UserInfo.name.Value;

			data.sender = sender;
			if(sender == "hero" || sender == "recruit")
			{
				data.chracter.head = character_parts[Character_Parts.Parts_Head];
				data.chracter.headback = character_parts[Character_Parts.Parts_HeadBack];
				data.chracter.top = character_parts[Character_Parts.Parts_Mid];
				data.chracter.bottom = character_parts[Character_Parts.Parts_Bottom];
				data.chracter.etc = character_parts[Character_Parts.Parts_ETC];
			}
			else if(sender == "player" || sender == "1000" || npcid == "1000")
			{
				// Player-authored entries, including those with npcid "1000", are sent as sender
				// "player" so that the symbol is shown.
				data.sender = "player";
				data.symbol.bg = data.mainsymbol.bg;
				data.symbol.fg = data.mainsymbol.fg;
			}
			else
			{
				data.npcimg = GetNpcImg();
			}
			data.name = GetSenderName();
			data.team = GetSubSenderName();
			data.desc = GetDescription();
			data.tag = GetTag();
			data.itemimg = GetEarnItemImg();
			data.infoimg = infoImage;
			data.datetime = GetDateTime();
			return JsonMapper.ToJson(data);
		}
	}

	/// <summary>
	/// dataList holds every entry. HotIssueDatas holds all highlighted entries, and the three
	/// filter lists are subsets of it filled by AddHotIssueData.
	/// </summary>
	[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
	public class TimelineDataList
	{
		public List<TimelineData> dataList = new List<TimelineData> ();
		private List<TimelineData> HotIssueDatas = new List<TimelineData>();
		
		private List<TimelineData> HotIssue_Votes = new List<TimelineData>();
		private List<TimelineData> HotIssue_Hero = new List<TimelineData>();
		private List<TimelineData> HotIssue_Adventure = new List<TimelineData>();
		
		/// <summary>
		/// NonSelectVote builds a new list on each call. Its GetVoteState calls can reset isVote on
		/// expired entries.
		/// </summary>
		public List<TimelineData> GetHotIssueDatas( FilterFlag filter )
		{
			switch(filter)
			{
			case FilterFlag.All:
				return HotIssueDatas;
			case FilterFlag.Vote:
				return HotIssue_Votes;
			case FilterFlag.Hero:
				return HotIssue_Hero;
			case FilterFlag.Adventure:
				return HotIssue_Adventure;
			case FilterFlag.NonSelectVote:
				return HotIssue_Votes.FindAll(x => x.GetVoteState() == 0);
			}
			return HotIssueDatas;
		}
		
		/// <summary>
		/// Unprocessed entries add their honour and evil to the user's nonProceed totals.
		/// GetTitleText subtracts that evil before it picks a title.
		/// </summary>
		public void AddTimeLineData(TimelineData data)
		{
			var userinfo = Singleton<TheLog_DataManager>.instance.Data_UserInfo;
			if(null != dataList)
			{
				if(false == data.isProceed)
				{
					if( 0 != data.result_honor )
						userinfo.nonProceed_honor += data.result_honor;
					if( 0 != data.result_evil )
						userinfo.nonProceed_evil += data.result_evil;
				}
				dataList.Add(data);
			}
		}
		
		/// <summary>
		/// Only processed entries qualify, and they must come from a recruit, shipbuild or trade
		/// sender or have tier 3 or above. Recruit entries also go to the hero list. Adventure
		/// entries go to the adventure list and never to the vote list. Other entries with isVote
		/// or selectVote set go to the vote list. Entries are not checked for duplicates, so each
		/// one must be added once.
		/// </summary>
		public void AddHotIssueData(TimelineData data)
		{
			if(null != HotIssueDatas)
			{
				if( data.sender == "recruit" || data.sender == "shipbuild" || data.sender == "trade" || data.tier >= 3 )
				{
					if(data.isProceed == true)
					{
						HotIssueDatas.Add(data);
						
						if(data.sender == "recruit")
						{
							HotIssue_Hero.Add(data);
						}
						
						if(data.sender == "adventure")
						{
							HotIssue_Adventure.Add(data);
						}
						else if(data.isVote != 0 || data.selectVote != 0)
						{
							HotIssue_Votes.Add(data);
						}
					}
				}
			}
		}


		/// <summary>
		/// Keeps the newest savecount entries by dropping from the front. With 1600 entries and the
		/// default 1500, the first 100 are removed.
		/// </summary>
		public void RemoveTimelinedatas( int savecount = 1500 )
		{
			if( dataList.Count > savecount )
				dataList.RemoveRange( 0, dataList.Count - savecount );
		}

		public void SaveTimelineDatas( string tag )
		{
			ES2.Save( dataList, tag );
		}
		
		/// <summary>
		/// A stored list is loaded, trimmed, and counted again into the nonProceed totals. If
		/// loading throws, the list is rebuilt from tip entries and saved over the tag. The result
		/// then goes through AddHotIssueData.
		/// </summary>
		public void LoadTimelineDatas( string tag )
		{
			if( ES2.Exists(tag) )
			{
				try
				{
					dataList = ES2.LoadList<TimelineData>( tag );
					RemoveTimelinedatas();
					var userinfo = Singleton<TheLog_DataManager>.instance.Data_UserInfo;
					foreach(var data in dataList)
					{
						if(false == data.isProceed)
						{
							if( 0 != data.result_honor )
								userinfo.nonProceed_honor += data.result_honor;
							if( 0 != data.result_evil )
								userinfo.nonProceed_evil += data.result_evil;
						}
					}
				}
				catch
				{
					dataList.Clear();
					for(int i = 0; i < 11; ++i)
					{
						// i + 1 formatted as two digits gives the ids TLM_Tip01 to TLM_Tip11, and
						// any tip row that is not found is skipped.
						var data = Singleton<CSVDataManager>.instance.GetTimelineText( string.Format("TLM_Tip{0:D2}", i + 1) );
						if(data != null)
						{
							TimelineData tdata = new TimelineData();
							tdata.sender = data.sender;
							var owner = Singleton<CSVDataManager>.instance.GetNPCInfo( tdata.sender );
							if(owner != null)
							{
								tdata.teamname = owner.from;
							}
							tdata.desc = data.description;
							tdata.tag = data.summary;
							tdata.infoImage = data.img;
							tdata.tier = data.tier;
							// Seed entries are marked processed and not new, so they add nothing
							// to the nonProceed totals and never trigger sharing.
							tdata.isProceed = true;
							tdata.isNewData = false;
							AddTimeLineData(tdata);
						}
					}
					SaveTimelineDatas(tag);
				}
			}

			// Handles both the case of no saved data and an empty saved list, seeding the same way
			// as the catch block.
			if(dataList.Count == 0)
			{
				for(int i = 0; i < 11; ++i)
				{
					var data = Singleton<CSVDataManager>.instance.GetTimelineText( string.Format("TLM_Tip{0:D2}", i + 1) );
					if(data != null)
					{
						TimelineData tdata = new TimelineData();
						tdata.sender = data.sender;
						var owner = Singleton<CSVDataManager>.instance.GetNPCInfo( tdata.sender );
						if(owner != null)
						{
							tdata.teamname = owner.from;
						}
						tdata.desc = data.description;
						tdata.tag = data.summary;
						tdata.infoImage = data.img;
						tdata.tier = data.tier;
						tdata.isProceed = true;
						tdata.isNewData = false;
						AddTimeLineData(tdata);
					}
				}
				SaveTimelineDatas(tag);
			}

			foreach(var data in dataList)
			{
				AddHotIssueData(data);
			}
		}

		/// <summary>
		/// Marks every entry processed without ProceedData, so nothing is auto-shared. Entries
		/// that were already processed are not added to the highlight lists again.
		/// </summary>
		public void ProeedAll()
		{
			foreach(var data in dataList)
			{
				data.isNewData = false;
				if(data.isProceed) continue;
				data.isProceed = true;
				AddHotIssueData(data);
			}
		}

		public enum FilterFlag
		{
			All,
			Vote,
			Hero,
			Adventure,
			NonSelectVote,
		}
	}
}
