/*
 * Holds the signed-in user's profile, currencies and inventory, mostly in SecureVar wrappers. It
 * raises change delegates when RP, items, artifacts or button packages change. Items map an id to
 * a count, and artifacts map an id to a grade. GetTitleText derives the evil title from evil minus
 * the nonProceed_evil still pending from unprocessed timeline entries.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using SecureVariable;

namespace TheLogData
{
	public class UserInfo
	{
		public delegate void OnUpdateRPData(float value);
		public OnUpdateRPData onUpdateRPData;
		
		public delegate void OnUpdateItem();
		public OnUpdateItem onUpdateItem;
		public delegate void OnUpdateArtifact();
		public OnUpdateArtifact onUpdateArtifact;

		public delegate void OnUpdateBtPkg ();
		public OnUpdateBtPkg onUpdateBtPkg;

		public SecureVar<int> id = new SecureVar<int>();
		public SecureVar<string>name = new SecureVar<string> ();
		public SecureVar<int>honortitle = new SecureVar<int>();
		public SecureVar<int>eviltitle = new SecureVar<int>();
		public SecureVar<long>diamond = new SecureVar<long>();
		public SecureVar<long>gold = new SecureVar<long>();
		public SecureVar<int>honor = new SecureVar<int>();
		public SecureVar<int>evil = new SecureVar<int>();
		public SecureVar<int>rp = new SecureVar<int>();
		public SecureVar<int>rpmax = new SecureVar<int>();
		public SecureVar<long>rp_rechargetime = new SecureVar<long>();
		public SecureVar<int>symbol_bg_id = new SecureVar<int>();
		public SecureVar<int>symbol_fg_id = new SecureVar<int>();

		public double artifactGoldEffect;
		public double artifactHonorEffect;
		public int artifactMaxRp;
		public int artifactRpRechargeAmount;
		public int artifactShopRefreshTime;
		public double artifactHeroSkillChangePrice;
		public double artifactHeroRecruitDelay;
		public double artifactHeroTradeDelay;
		public double artifactShipBuildDelay;
		public double artifactShipRepair;
		/// <summary>
		/// Running totals that TimelineDataList adds to for entries that are not yet processed.
		/// </summary>
		public int nonProceed_honor;
		public int nonProceed_evil;
		public SecureVar<string> lastVersion = new SecureVar<string> ();
		public List<string> btPkg = new List<string> ();
		public Dictionary<int, int> items = new Dictionary<int, int> ();
		public Dictionary<int, int> artifacts = new Dictionary<int, int> ();
		public SecureVar<long>logout_time = new SecureVar<long>();
		public SecureVar<long>rpConsumption = new SecureVar<long>();
		public SecureVar<long> viplimit = new SecureVar<long>();
		public SecureVar<int> wheels = new SecureVar<int>();
		public SecureVar<int>	heromax = new SecureVar<int>();
		public SecureVar<int>	heroslotextendcount = new SecureVar<int> ();

		public UserInfo()
		{
			logout_time.Value = DateTime.UtcNow.Ticks;
		}

		public void SetBtPkg( List<string> datas)
		{
			if(datas == null) return;
			// The passed list is stored, not copied. A null argument is ignored, so the current
			// list stays.
			btPkg = datas;
			if(onUpdateBtPkg != null)
			{
				onUpdateBtPkg();
			}
		}

		public void AddBtPkg( string data )
		{
			if(btPkg == null)
			{
				btPkg = new List<string>();
			}
			btPkg.Add(data);

			if(onUpdateBtPkg != null)
			{
				onUpdateBtPkg();
			}
		}

		/// <summary>
		/// Clears both maps and rebuilds them from the inventory message, keeping only the count
		/// for items and the grade for artifacts. Only onUpdateItem fires here, not
		/// onUpdateArtifact.
		/// </summary>
		public void SetInventoryDatas( Log_ProtoBuf_Data.UserInventory datas)
		{
			items.Clear ();
			artifacts.Clear ();

			foreach(var data in datas.items)
			{
				items.Add(data.Key, data.Value.count);
			}
			foreach(var data in datas.artifacts)
			{
				artifacts.Add(data.Key, data.Value.grade);
			}
			if(onUpdateItem != null)
			{
				onUpdateItem();
			}
		}

		public bool HasArtifact(int id)
		{
			if(!artifacts.ContainsKey (id))
				return false;
			return true;
		}

		public bool HasItem(int id, int amt = 1)
		{
		 	if(!items.ContainsKey (id) || items[id] < amt)
				return false;
			return true;
		}

		public int GetItemCount(int id)
		{
			if(items.ContainsKey (id))
			return items [id];
			return 0;
		}

		/// <summary>
		/// qty may be negative to spend. An id not yet held is stored with qty as given, even when
		/// it is negative. Item 61, and negative changes to item 100, also send Firebase_Manager
		/// events.
		/// </summary>
		public void AddItem(int itemid, int qty)
		{
			if( 61 == itemid)
				Singleton<Firebase_Manager>.instance.SendEvent_EarnRpItem( qty );
			if( 100 == itemid && qty < 0 )
				Singleton<Firebase_Manager>.instance.SendEvent_UseWorldTimelineMessage();

			if(items.ContainsKey (itemid))
			{
				items[itemid] += qty;
			}
			else
			{
				items.Add (itemid, qty);
			}
			if(onUpdateItem != null)
			{
				onUpdateItem();
			}
		}

		public void AddArtifact(int artifactid, int grade)
		{
			if(artifacts.ContainsKey (artifactid))
			{
				// An artifact already held keeps the higher grade, so adding grade 2 to a held
				// grade 4 leaves 4. Only the first acquisition unlocks the achievement.
				artifacts[artifactid] = artifacts[artifactid] < grade ? grade : artifacts[artifactid];
			}
			else
			{
				artifacts.Add (artifactid, grade);
				LogAchievements.UnlockGetArtifactAchievement( artifactid );
			}
			if(onUpdateArtifact != null)
			{
				onUpdateArtifact();
			}
		}

		public float CalculateRP()
		{
			// Gives the fill ratio, e.g. rp 30 of rpmax 120 gives 0.25. With rpmax 0, float
			// division yields infinity or NaN instead of throwing.
			return (float)rp.Value/(float)rpmax.Value;
		}

		public void SetRPMax(int value)
		{
			rpmax.Value = value;
			if(onUpdateRPData != null)
			{
				onUpdateRPData(CalculateRP());
			}
		}

		public void SetRP(int value, long rechargetime)
		{
			// rechargetime is converted by QualalinLibrary.JavaToCSharpUTC and stored as DateTime
			// ticks before the listener gets the new ratio.
			rp_rechargetime.Value = QualalinLibrary.JavaToCSharpUTC(rechargetime).Ticks;
			rp.Value = value;
			if(onUpdateRPData != null)
			{
				onUpdateRPData(CalculateRP());
			}
		}

		/// <summary>
		/// Uses effective evil, which is evil minus nonProceed_evil. Up to 19 gives no text and
		/// eviltitle 1. The ranges 20-49, 50-79, 80-99 and 100+ give EvilTitle1-4 and eviltitle
		/// 2-5. For example, evil 70 with 25 pending gives 45, which is EvilTitle1. eviltitle is
		/// updated as a side effect, and an empty evil text leaves a trailing space.
		/// </summary>
		public string GetTitleText()
		{
			string honortext = Singleton<CSVDataManager>.instance.GetTitle(honortitle.Value);
			string evilText = string.Empty;

			if(evil.Value - nonProceed_evil <= 19)
			{
				evilText = string.Empty;
				eviltitle.Value = 1;
			}
			else if(evil.Value - nonProceed_evil >= 20 && evil.Value - nonProceed_evil < 50)
			{
				evilText = Singleton<LocalizeSystem>.instance.GetSystemText( "EvilTitle1" );
				eviltitle.Value = 2;
			}
			else if(evil.Value - nonProceed_evil >= 50 && evil.Value - nonProceed_evil < 80)
			{
				evilText = Singleton<LocalizeSystem>.instance.GetSystemText( "EvilTitle2" );
				eviltitle.Value = 3;
			}
			else if(evil.Value - nonProceed_evil >= 80 && evil.Value - nonProceed_evil < 100)
			{
				evilText = Singleton<LocalizeSystem>.instance.GetSystemText( "EvilTitle3" );
				eviltitle.Value = 4;
			}
			else if(evil.Value - nonProceed_evil >= 100)
			{
				evilText = Singleton<LocalizeSystem>.instance.GetSystemText( "EvilTitle4" );
				eviltitle.Value = 5;
			}
			return honortext + " " + evilText;			
		}
	}
}
