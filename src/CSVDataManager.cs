/*
 * Loads the game's data tables and answers lookups into them. Init must run first: it registers
 * each table loader, in load order, under the name its data is stored as. LoadCSVData then either
 * checks the cached database copy for the current language against the remote data_version node
 * and reuses it when the versions are equal, or downloads the whole database; ParseData caches the
 * snapshot and hands each table its node by name. A second path takes CSV text per table from
 * CloudConnectorCore and parses it on a background thread. LoadStep reports progress from 0 to 4,
 * or -1001 on failure, for callers to poll.
 */
using UnityEngine;
using System.Collections.Generic;
using SimpleFirebaseUnity;
using C2TPro;

public class CSVDataManager : Singleton<CSVDataManager>
{
    public const string filepath = "ltdata";
    public const string encryt = "&encrypt=true&password=PASSWORD_PLACEHOLDER";
    public const string lt_version = "ltdata?tag=ltv&encrypt=true&password=PASSWORD_PLACEHOLDER";
    public const string lt_datas = "ltdata?tag=ltdatas&encrypt=true&password=PASSWORD_PLACEHOLDER";

    /// <summary>
    /// Background parser for spreadsheet uploads. Only one runs at a time, and a newer upload
    /// waits for the older one to finish.
    /// </summary>
    private System.Threading.Thread t;
    /// <summary>
    /// Load progress: 0 at start, 1 once a request is issued, 2 when data arrives, 3 while tables
    /// parse, 4 when done, -1001 after a failure. The background parse writes it from its own
    /// thread.
    /// </summary>
    public int LoadStep;

    /// <summary>
    /// Counts how many names in a CloudConnectorCore response matched a registered table; it is set
    /// back to 0 just before the background parse starts.
    /// </summary>
    public int parsingIndex;

    // 데이터파일 설정 //////////////////////////////////////
    // CSV 테이블을 선언한다.
    artifactTable artifact = new artifactTable();
    expTable exp = new expTable();
    hero_namedTable heronamed = new hero_namedTable();
    itemTable item = new itemTable();
    skillTable skill = new skillTable();
    titleTable title = new titleTable();
    recruititemTable recruititem = new recruititemTable();
    traderatesTable traderates = new traderatesTable();
    exchangeitemTable exchangeitem = new exchangeitemTable();
    packageitemTable packageitem = new packageitemTable();
    symbolTable symbol = new symbolTable();
    npcTable npc = new npcTable();
    shipTable ship = new shipTable();
    SubNameTable subname = new SubNameTable();
    ship_rankTable ship_rank = new ship_rankTable();
    event_list_clientTable eventlist = new event_list_clientTable();
    adv01_result_textTable adv01_result_text = new adv01_result_textTable();
    adv01_result_valueTable adv01_result_value = new adv01_result_valueTable();
    adv01_gateTable adv01_gate = new adv01_gateTable();
    text_timelineTable text_timeline = new text_timelineTable();
    SystemTextTable SystemText = new SystemTextTable();
    gacharateTable gacharate = new gacharateTable();
    adv_battle_monsterTable adv_battle_monster = new adv_battle_monsterTable();
    adv_battle_roomTable adv_battle_room = new adv_battle_roomTable();
    adv_trade_productTable adv_trade_product = new adv_trade_productTable();
    adv_trade_roomTable adv_trade_room = new adv_trade_roomTable();
    adv_exploration_fieldTable adv_exploration_field = new adv_exploration_fieldTable();
    adv_exploration_roomTable adv_exploration_room = new adv_exploration_roomTable();
    skill_BardTable bigwheel_reward = new skill_BardTable();
    tutorial_textTable tutorial_text = new tutorial_textTable();
    tutorial_timelineTable tutorial_timeline = new tutorial_timelineTable();
    arena_battledescriptiontable arena_battledescription = new arena_battledescriptiontable();
    arena_statuslevelTable arena_statuslevel = new arena_statuslevelTable();
    arena_tierinfoTable arena_tierinfo = new arena_tierinfoTable();
    event_answer_listTable event_answer_list = new event_answer_listTable();
    startpackageitemTable startpackageitem = new startpackageitemTable();
    imagelinkTable imagelink = new imagelinkTable();
    hero_optionTable hero_option = new hero_optionTable();
    hero_upgradeTable hero_upgrade = new hero_upgradeTable();
    system_statusTable system_status = new system_statusTable();
    word_filteringTable word_filtering = new word_filteringTable();
    shopitemlistTable shopitemlist = new shopitemlistTable();
    webviewtutorialTable webviewtutorial = new webviewtutorialTable();
    shopbannerinfoTable shopbannerinfo = new shopbannerinfoTable();
    heroslotextendTable heroslotextend = new heroslotextendTable();

    /// <summary>
    /// Filled by Init. Both ParseData overloads load the tables in the order of this list.
    /// </summary>
    List<TableLoader> tables = new List<TableLoader>();
    /// <summary>
    /// Holds CSV text per table name from the CloudConnectorCore path. An entry stays until a later
    /// response with the same name replaces it, so a table left out of a response is parsed again
    /// from its older text.
    /// </summary>
    CSVSaveData rowdatas = new CSVSaveData();

    public bool isLoaded;
    private string curLanguage = string.Empty;

    //FB DB
    const string data_version = "data_version";
    /// <summary>
    /// ES2 parameters are appended to the save name when the cached snapshot is saved and loaded,
    /// so the copy is kept encrypted. ES2.Exists in LoadCSVData checks the bare name.
    /// </summary>
    const string data_encrypt = "?encrypt=true&password=PASSWORD_PLACEHOLDER";
    const string data_savename = "gamedatabase";
    /// <summary>
    /// Holds a per-language save name: for example, language "en" gives "gamedatabase_en".
    /// LoadCSVData sets it, so LoadCSVData must run before either cache read or write.
    /// </summary>
    string data_fullsavename = string.Empty;

    public override void Init()
    {
        base.Init();

        //콜백 리스너 받아오기위해.
        CloudConnectorCore.processedResponseCallback.RemoveAllListeners();
        // Earlier processed-response listeners are removed first, so that CallbackListener is the
        // only one handling those responses.
        CloudConnectorCore.processedResponseCallback.AddListener(CallbackListener);
        CloudConnectorCore.rawResponseCallback.AddListener(CallbackRawListener);
        // CSV TABLE 설정 부분
        tables.Clear();
        // The list is cleared first so a repeated Init does not register a loader twice. Each name
        // must equal a top-level key in the Firebase snapshot or an object name in a
        // CloudConnectorCore response. ParseData(DataSnapshot) needs every one of these names to
        // be present.
        tables.Add(artifact.Setting("artifact"));
        tables.Add(exp.Setting("exp"));
        tables.Add(heronamed.Setting("hero_named"));
        tables.Add(item.Setting("item"));
        tables.Add(skill.Setting("skill"));
        tables.Add(title.Setting("title"));
        tables.Add(recruititem.Setting("recruititem"));
        tables.Add(traderates.Setting("traderates"));
        tables.Add(exchangeitem.Setting("exchangeitem"));
        tables.Add(packageitem.Setting("packageitem"));
        tables.Add(symbol.Setting("symbol"));
        tables.Add(npc.Setting("npc"));
        tables.Add(ship.Setting("ship"));
        tables.Add(subname.Setting("SubName"));
        tables.Add(ship_rank.Setting("ship_rank"));
        tables.Add(eventlist.Setting("event_list_client"));
        tables.Add(adv01_result_text.Setting("adv01_result_text"));
        tables.Add(adv01_result_value.Setting("adv01_result_value"));
        tables.Add(adv01_gate.Setting("adv01_gate"));
        tables.Add(text_timeline.Setting("text_timeline"));
        tables.Add(SystemText.Setting("SystemText"));
        tables.Add(gacharate.Setting("gacharate"));
        tables.Add(adv_battle_monster.Setting("adv_battle_monster"));
        tables.Add(adv_battle_room.Setting("adv_battle_room"));
        tables.Add(adv_trade_product.Setting("adv_trade_product"));
        tables.Add(adv_trade_room.Setting("adv_trade_room"));
        tables.Add(adv_exploration_field.Setting("adv_exploration_field"));
        tables.Add(adv_exploration_room.Setting("adv_exploration_room"));
        tables.Add(bigwheel_reward.Setting("skill_Bard"));
        tables.Add(tutorial_text.Setting("tutorial_text"));
        tables.Add(tutorial_timeline.Setting("tutorial_timeline"));
        tables.Add(arena_battledescription.Setting("arena_battledescription"));
        tables.Add(arena_statuslevel.Setting("arena_statuslevel"));
        tables.Add(arena_tierinfo.Setting("arena_tierinfo"));
        tables.Add(event_answer_list.Setting("event_answer_list"));
        tables.Add(startpackageitem.Setting("startpackageitem"));
        tables.Add(imagelink.Setting("imagelink"));
        tables.Add(hero_option.Setting("hero_option"));
        tables.Add(hero_upgrade.Setting("hero_upgrade"));
        tables.Add(system_status.Setting("system_status"));
        tables.Add(word_filtering.Setting("word_filtering"));
        tables.Add(shopitemlist.Setting("shopitemlist"));
        tables.Add(webviewtutorial.Setting("webviewtutorial"));
        tables.Add(shopbannerinfo.Setting("shopbannerinfo"));
        tables.Add(heroslotextend.Setting("heroslotextend"));
    }

    public int GetTableCount()
    {
        return tables.Count;
    }

    /// <summary>
    /// Chooses the source by whether a cached snapshot exists for this language. With a cache, only
    /// the version node is fetched first; without one, the full database is fetched. Both requests
    /// finish through callbacks, so the LoadStep of 1 set below only means that a request was
    /// started.
    /// </summary>
    public void LoadCSVData(string language)
    {
        LoadStep = 0;

        curLanguage = language;
        data_fullsavename = string.Format("{0}_{1}", data_savename, language);
        if (ES2.Exists(data_fullsavename))
        {
            FBDB_VersionCheck();            
        }
        else
        {
            FBDB_GetData();
        }

        LoadStep = 1;
    }

    void FBDB_VersionCheck()
    {
        // Fetches only the data_version node, so an unchanged dataset costs one small read. A
        // failed check sets LoadStep to -1001, as a failed download does.
        SimpleFirebaseUnity.Firebase firebase = SimpleFirebaseUnity.Firebase.CreateNew(
            Singleton<ClientInfo>.instance.GetDBUrl() + "/" + data_version, string.Empty);
        firebase.OnGetSuccess += FBDB_GetVersion_Success;
        firebase.OnGetFailed += FBDB_Get_Failed;
        firebase.GetValue(string.Empty);
    }

    void FBDB_GetData()
    {
        // Fetches the database root in one read. FBDB_Get_Success parses and caches the result,
        // and FBDB_Get_Failed sets LoadStep to -1001.
        SimpleFirebaseUnity.Firebase firebase = SimpleFirebaseUnity.Firebase.CreateNew(
            Singleton<ClientInfo>.instance.GetDBUrl(), string.Empty);
        firebase.OnGetSuccess += FBDB_Get_Success;
        firebase.OnGetFailed += FBDB_Get_Failed;
        firebase.GetValue(string.Empty);
    }

    void FBDB_GetVersion_Success(SimpleFirebaseUnity.Firebase sender, DataSnapshot snapshot)
    {
        sender.OnGetSuccess -= FBDB_GetVersion_Success;

        // The cached JSON is loaded with the same ES2 parameters it was saved with and wrapped as
        // a snapshot, so it parses exactly like a downloaded one.
        DataSnapshot local = new DataSnapshot(ES2.Load<string>(data_fullsavename + data_encrypt));
        
        Dictionary<string, object> temp = local.Value<Dictionary<string, object> >();
        // Both values are unboxed as long, so the cached root must hold data_version and both
        // values must be JSON integers. For example, cached 12 against remote 13 refetches
        // everything, while cached 13 against remote 13 parses the cache, moving LoadStep from 1
        // straight to 3.
        if((long)temp[data_version] != (long)snapshot.RawValue)
        {            
            FBDB_GetData();
            print("DB_Update");        
        }
        else
        {
            ParseData(local);
            print("DB_Not Change");     
        }
    }

    //파이어베이스 콜백
    void FBDB_Get_Success(SimpleFirebaseUnity.Firebase sender, DataSnapshot snapshot)
    {
        // Each request uses its own Firebase instance, so detaching here only releases this
        // handler.
        sender.OnGetSuccess -= FBDB_Get_Success;
        LoadStep = 2;
        //데이터 파싱.
        ParseData(snapshot);
    }

    void FBDB_Get_Failed(SimpleFirebaseUnity.Firebase sender, FirebaseError err)
    {
        // Both the version check and the full fetch share this handler, so either failure ends
        // loading at -1001; nothing here retries.
        sender.OnGetFailed -= FBDB_Get_Failed;
        LoadStep = -1001;
    }

    // 서버 로딩에 실패했을 때, 이벤트 리스너
    void CallbackRawListener(string response)
    {
        // Any raw CloudConnectorCore response marks loading as failed, whatever it contains.
        LoadStep = -1001;
    }

    void ParseData(DataSnapshot fb_snap)
    {
        LoadStep = 3;

        // The snapshot is cached before the tables load, so the saved copy is replaced even if a
        // table's load later throws. A snapshot read from the cache also passes through here and
        // is rewritten unchanged.
        ES2.Save<string>(fb_snap.RawJson, data_fullsavename + data_encrypt);

        Dictionary<string, object> datas = fb_snap.Value<Dictionary<string, object>>();
        foreach(var l in tables)
        {
            // Indexing throws if a registered table has no key in the snapshot. That exception
            // stops the loop and leaves LoadStep at 3.
            l.Load_FBDB(datas[l.name]);
        }

        LoadStep = 4;
    }

    // 서버 로딩이 완료되었을 때, 이벤트 리스너
    void CallbackListener(CloudConnectorCore.QueryType query, List<string> objTypeNames, List<string> datas)
    {
        // Only a getAllTables reply is handled; every other query type sets LoadStep to -1001.
        if( query == CloudConnectorCore.QueryType.getAllTables )
        {
            LoadStep = 2;

            // 불러온 모든 Objects 를 루프돌면서 데이터 설정
            List<string> objtypes = objTypeNames;
            List<string> csvLines = datas;
            // Names and CSV texts are paired by index. A name that matches no registered table is
            // skipped, and when a name repeats, the later text wins.
            for (int i = 0; i < objtypes.Count; i++)
            {
                foreach (var l in tables)
                {
                    if (l.name == objtypes[i])
                    {
                        // rowdatas 에 칼럼추가
                        if (rowdatas.datas.ContainsKey(l.name))
                        {
                            rowdatas.datas[l.name] = csvLines[i];
                        }
                        else
                        {
                            rowdatas.datas.Add(l.name, csvLines[i]);
                        }
                        parsingIndex++;
                        break;
                    }
                }
            }

            // 쓰레드 구동
            {
                // 기존 쓰레드가 있으면 중단시키고 새로 돌린다.
                if (t != null && t.IsAlive)
                {
                    // This runtime cannot abort a thread, so the earlier parse, which would
                    // otherwise keep writing into the shared tables, is waited for; the 4 it
                    // reports is not this upload's.
                    t.Join();
                    LoadStep = 2;
                }

                // An exception in a table's parse ends the thread with the error logged, as the
                // engine does, not the process.
                System.Threading.ThreadStart starter = () => { try { ParseData(); } catch (System.Exception e) { Debug.LogException(e); } };

                t = new System.Threading.Thread(starter);
                // A background thread does not keep the process alive once the foreground threads
                // end.
                t.IsBackground = true;
                t.Priority = System.Threading.ThreadPriority.Highest;

                parsingIndex = 0;
                t.Start();
            }
        }
        else
        {
            LoadStep = -1001;
        }
    }

    /// <summary>
    /// Runs on the background thread and parses from rowdatas. Tables with no stored text are not
    /// reloaded and keep their current rows. LoadStep reaches 4 only if every Load returns.
    /// </summary>
    void ParseData()
    {
        LoadStep = 3;

        foreach (var l in tables)
        {
            if (rowdatas.datas.ContainsKey(l.name))
            {
                l.Load(rowdatas.datas[l.name]);
            }
        }

        LoadStep = 4;
    }

    private void OnDestroy()
    {
        // A running parse is waited for, as this runtime cannot abort a thread.
        if (t != null && t.IsAlive)
        {
            t.Join();
        }
    }

    public string GetSystemText(string key)
    {
        // The key is looked up twice. A missing key is logged and returns an empty string rather
        // than null.
        if (SystemText.Find_key(key) == null)
        {
            Debug.Log("key : " + key);
            return string.Empty;
        }
        return SystemText.Find_key(key).text;
    }

    public List<hero_namedTable.Row> GetHeroList(int tier)
    {
        return heronamed.FindAll_tier(tier);
    }

    public hero_namedTable.Row GetHero(int id)
    {
        return heronamed.Find_id(id);
    }

    public int GetHeroCount()
    {
        return heronamed.NumRows();
    }

    public skillTable.Row GetSkillInfo(int id)
    {
        return skill.Find_id(id);
    }

    public string GetTitle(int titlenum)
    {
        titleTable.Row row = title.Find_id(titlenum);
        // A title id with no row gives an empty string.
        if (row == null)
            return string.Empty;
        return title.Find_id(titlenum).title;
    }

    public titleTable.Row GetTitleInfo(int id)
    {
        return title.Find_id(id);
    }

    public artifactTable.Row GetArtifactInfo(int id)
    {
        return artifact.Find_id(id);
    }

    public List<artifactTable.Row> GetArtifactInfoList()
    {
        return artifact.GetRowList();
    }

    public itemTable.Row GetItemInfo(int id)
    {
        return item.Find_id(id);
    }

    public List<itemTable.Row> GetItemInfoList()
    {
        return item.GetRowList();
    }

    public List<recruititemTable.Row> GetRecruitItemList()
    {
        return recruititem.GetRowList();
    }

    public recruititemTable.Row GetRecruitItem(int id)
    {
        return recruititem.Find_id(id);
    }

    public traderatesTable.Row GetTradeRate(int tier)
    {
        return traderates.Find_tier(tier);
    }

    public exchangeitemTable.Row GetExchangeItem(int id)
    {
        return exchangeitem.Find_id(id);
    }

    public List<exchangeitemTable.Row> GetExchangeItems()
    {
        return exchangeitem.GetRowList();
    }

    public symbolTable.Row GetSymbolInfo(int id)
    {
        return symbol.Find_id(id);
    }

    public npcTable.Row GetNPCInfo(string id)
    {
        return npc.Find_id(id);
    }

    public int GetExpInfo(int level, TheLogData.Exp_Type type)
    {
        // Picks the column for the given exp type from the row for level, so level must have a
        // row. An exp type outside the five cases returns int.MaxValue.
        switch (type)
        {
            case TheLogData.Exp_Type.type_100:
                return exp.Find_lv(level).type_100;

            case TheLogData.Exp_Type.type_150:
                return exp.Find_lv(level).type_150;

            case TheLogData.Exp_Type.type_200:
                return exp.Find_lv(level).type_200;

            case TheLogData.Exp_Type.type_250:
                return exp.Find_lv(level).type_250;

            case TheLogData.Exp_Type.type_300:
                return exp.Find_lv(level).type_300;
        }
        return System.Int32.MaxValue;
    }

    public List<shipTable.Row> GetShipInfoList()
    {
        return ship.GetRowList();
    }

    public shipTable.Row GetShipInfo(int id)
    {
        return ship.Find_id(id);
    }

    public string GetSubname(int sub1, int sub2)
    {
        // Each half comes from a different row. For example, sub1 3 and sub2 7 join row 3's sub1
        // and row 7's sub2 with a space. Find_index returns null for an index with no row, so both
        // indices must exist.
        return subname.Find_index(sub1).sub1 + " " + subname.Find_index(sub2).sub2;
    }

    public string GetAttributeName(int attr)
    {
        return subname.Find_index(attr).attr;
    }

    public ship_rankTable.Row GetShipRank(int index)
    {
        // index is a position in the row list, not an id; a value outside 0 to Count-1 gives null.
        if (index < 0 || index >= ship_rank.GetRowList().Count)
        {
            return null;
        }

        return ship_rank.GetRowList()[index];
    }

    public event_list_clientTable.Row GetEventData(int id)
    {
        return eventlist.Find_id(id);
    }

    public adv01_result_textTable.Row Get_AdvResultText(int id)
    {
        return adv01_result_text.Find_id(id);
    }

    public adv01_result_valueTable.Row Get_AdvResultValue(int id)
    {
        return adv01_result_value.Find_id(id);
    }

    public adv01_gateTable.Row GetGateTable(int gate)
    {
        return adv01_gate.Find_gate(gate);
    }

    public text_timelineTable.Row GetTimelineText(string key)
    {
        return text_timeline.Find_key(key);
    }

    public packageitemTable.Row GetPackageItem(int id)
    {
        return packageitem.Find_id(id);
    }

    public List<packageitemTable.Row> GetPackageItems()
    {
        return packageitem.GetRowList();
    }

    public gacharateTable.Row GetGacharate(int id)
    {
        return gacharate.Find_id(id);
    }

    public adv01_gateTable.Row GetGateInfo(int id)
    {
        return adv01_gate.Find_gate(id);
    }

    public adv_battle_monsterTable.Row GetAdvBattleMonsterInfo(int id)
    {
        return adv_battle_monster.Find_id(id);
    }

    public adv_battle_roomTable.Row GetAdvBattleRoomInfo(int id)
    {
        return adv_battle_room.Find_id(id);
    }

    public adv_trade_productTable.Row GetAdvTradeProductInfo(int id)
    {
        return adv_trade_product.Find_id(id);
    }

    public adv_trade_roomTable.Row GetAdvTradeRoomInfo(int id)
    {
        return adv_trade_room.Find_id(id);
    }

    public adv_exploration_fieldTable.Row GetAdvExploreFieldInfo(int id)
    {
        return adv_exploration_field.Find_id(id);
    }

    public adv_exploration_roomTable.Row GetAdvExploreRoomInfo(int id)
    {
        return adv_exploration_room.Find_id(id);
    }

    public skill_BardTable.Row GetBigwheelRewardInfo(int id)
    {
        return bigwheel_reward.Find_gate(id);
    }

    public tutorial_textTable.Row GetTutorialText(int index)
    {
        return tutorial_text.Find_id(index);
    }

    public List<tutorial_timelineTable.Row> GetTutorialTimelines(int step)
    {
        return tutorial_timeline.FindAll_step(step);
    }

    public arena_battledescriptiontable.Row GetArenaBattleRow(int id, arena_battledescriptiontable.Flag_Type type, arena_battledescriptiontable.Flag_BasicType basictype = arena_battledescriptiontable.Flag_BasicType.attack)
    {
        List<arena_battledescriptiontable.Row> rows = GetArenaBattleDescriptionList(id, type, basictype);
        if( rows == null || rows.Count == 0 )
        {
            return null;
        }

        // With int arguments, Random.Range excludes the maximum, so every row in the list is
        // equally likely to be chosen.
        int index = Random.Range(0, rows.Count);
        return rows[index];
    }

    public string GetArenaBattleDescription(int id, arena_battledescriptiontable.Flag_Type type, arena_battledescriptiontable.Flag_BasicType basictype = arena_battledescriptiontable.Flag_BasicType.attack)
    {
        List<arena_battledescriptiontable.Row> rows = GetArenaBattleDescriptionList(id, type, basictype);
        if (rows == null || rows.Count == 0)
        {
            return string.Empty;
        }

        int index = Random.Range(0, rows.Count);
        return rows[index].desc;
    }

    public List<arena_battledescriptiontable.Row> GetArenaBattleDescriptionList(int id, arena_battledescriptiontable.Flag_Type type, arena_battledescriptiontable.Flag_BasicType basictype = arena_battledescriptiontable.Flag_BasicType.attack)
    {
        // Basic descriptions ignore id and return the table's own attack or dodge list. Skill and
        // status descriptions are filtered by id into a new list, which may be empty. An unhandled
        // type or basic type gives null.
        switch( type )
        {
            case arena_battledescriptiontable.Flag_Type.basic:

                switch( basictype )
                {
                    case arena_battledescriptiontable.Flag_BasicType.attack:
                        return arena_battledescription.basicAttackList;

                    case arena_battledescriptiontable.Flag_BasicType.dodge:
                        return arena_battledescription.basicDodgeList;
                }

                return null;

            case arena_battledescriptiontable.Flag_Type.skill:
                return arena_battledescription.skillList.FindAll(
                        x => x.id == id
                    );

            case arena_battledescriptiontable.Flag_Type.status:
                return arena_battledescription.statusList.FindAll(
                        x => x.id == id
                    );
        }

        return null;
    }

    public arena_statuslevelTable.Row GetArenaStatusLevelInfo(arena_statuslevelTable.Flag flag, int value)
    {
        if( arena_statuslevel.rowDictionary == null || !arena_statuslevel.rowDictionary.ContainsKey( flag ) || arena_statuslevel.rowDictionary[flag] == null
            || arena_statuslevel.rowDictionary[flag].Count <= 0)
        {
            return null;
        }

        // Rows are scanned in stored order, and the first row with min <= value <= max, bounds
        // inclusive, wins. With no match, the last row for the flag is returned: with ranges 0-9
        // and 10-19, a value of 25 gives the 10-19 row, and so does -5.
        foreach( var row in arena_statuslevel.rowDictionary[flag] )
        {
            if( value >= row.min && value <= row.max )
            {
                return row;
            }
        }

        // 모든 정보에 속하지 않는다면, 가장 큰 값을 사용하도록 한다.
        return arena_statuslevel.rowDictionary[flag][(arena_statuslevel.rowDictionary[flag].Count - 1)];
    }

    public arena_statuslevelTable.Row GetArenaStatusLevelInfo(arena_statuslevelTable.Flag flag, string value)
    {
        if (arena_statuslevel.rowDictionary == null || !arena_statuslevel.rowDictionary.ContainsKey(flag) || arena_statuslevel.rowDictionary[flag] == null
            || arena_statuslevel.rowDictionary[flag].Count <= 0)
        {
            return null;
        }

        // The level text must match exactly, including case. With no match, the last row for the
        // flag is returned, as in the int overload.
        foreach (var row in arena_statuslevel.rowDictionary[flag])
        {
            if (value == row.level)
            {
                return row;
            }
        }

        // 모든 정보에 속하지 않는다면, 가장 큰 값을 사용하도록 한다.
        return arena_statuslevel.rowDictionary[flag][(arena_statuslevel.rowDictionary[flag].Count - 1)];
    }

    public arena_tierinfoTable.Row GetArenaTierInfo(int level)
    {
        if( arena_tierinfo.rowList == null )
        {
            return null;
        }

        // Returns the first row with this level, or null.
        return arena_tierinfo.rowList.Find(
                x => x.level == level
            );
    }

    public string[] Get_EventAnswerList(int eventid)
    {
        // 이벤트 정보를 읽어온다.
        event_list_clientTable.Row _info = GetEventData(eventid);
        if (_info == null)
        {
            return null;
        }

        // split 을 한다.
        string[] answerstr = _info.answerlist.Split('|');
        // Split never returns an empty array, so an empty answerlist shows up as a single empty
        // element, and that case returns null.
        if (answerstr == null || answerstr.Length == 0 || (answerstr.Length == 1 && answerstr[0] == string.Empty))
        {
            return null;
        }

        // 각각의 리스트 ID 를 읽어와서 문장으로 만든다.
        string[] answerlist = new string[answerstr.Length];
        // Each entry that parses as an int is replaced by that answer row's desc; other entries
        // pass through as text. For example, "3|yes|99" gives row 3's desc, then "yes", then "Not
        // exist answer ID : 99" if row 99 is absent.
        for( int i=0; i<answerstr.Length; ++i )
        {
            // int.TryParse 로 체크를 하고
            int index = 0;
            if( int.TryParse(answerstr[i], out index) )
            {
                event_answer_listTable.Row row = event_answer_list.Find_id(index);
                if( row == null )
                {
                    answerlist[i] = "Not exist answer ID : " + answerstr[i];
                    continue;
                }

                answerlist[i] = row.desc;
            }
            else
            {
                // 만약 TryParse 에 실패한다면, 그냥 그대로 대입한다
                answerlist[i] = answerstr[i] ;
            }
        }

        return answerlist;
    }

    public List<startpackageitemTable.Row> GetStartPackageItems()
    {
        return startpackageitem.GetRowList();
    }

    public List<imagelinkTable.Row> GetNotice_ImageLinkData()
    {
        List<imagelinkTable.Row> result = new List<imagelinkTable.Row>();
        // Rows with notice -1 are left out and the rest are sorted by notice, ascending. List.Sort
        // is not stable, so rows with equal notice values may come back in any order.
        foreach(var row in imagelink.rowList)
        {
            if(row.notice == -1)
                continue;
            result.Add(row);
        }

        result.Sort((imagelinkTable.Row r1, imagelinkTable.Row r2) =>
        {
            return r1.notice.CompareTo(r2.notice);
        });

        return result;
    }

    public imagelinkTable.Row GetImageLinkData(int id)
    {
        // Returns the first row with the id, or null; imagelink must already be loaded.
        return imagelink.rowList.Find(
            x => x.id == id
        );
    }

    //id값이 0이면 영웅정보, 1~4면 guide페이지 정보
    public hero_optionTable.Row GetHeroOption(int id)
    {
        return hero_option.rowList.Find(
            x => x.id == id
        );
    }

    //grade등급에 해당하는 영웅 부활 가격 획득
    public int GetRebirthPrice(int grade)
    {
        hero_upgradeTable.Row result = hero_upgrade.rowList.Find(
            x => x.grade == grade
        );
        // A grade with no row costs 0.
        if (result == null) 
        {
            return 0;
        }
        else
        {
            return result.resurrect_price;
        }
    }

    public system_statusTable.Row GetSystemStatus(string key)
    {
        // Returns the first row with this exact key, or null.
        return system_status.rowList.Find(
            x => x.key == key
        );
    }

    public List<word_filteringTable.Row> GetFilteringWordList()
    {
        if(word_filtering == null || word_filtering.rowList == null)
        {
            return null;
        }

        return word_filtering.rowList;
    }

    public List<shopitemlistTable.Row> GetShopItemList()
    {
        if (shopitemlist == null)
        {
            return null;
        }

        // Keeps the rows whose server text contains the text of the client's server info.
        return shopitemlist.GetAll().FindAll(
            x => x.server.Contains(Singleton<ClientInfo>.instance.serverinfo.ToString()) == true);
    }

    public shopitemlistTable.Row GetShopItem(int id)
    {
        if (shopitemlist == null)
        {
            return null;
        }

        return shopitemlist.GetData_ID(id);
    }

    public List<webviewtutorialTable.Row> GetWebviewTutorialDatas()
    {
        if (webviewtutorial == null)
        {
            return null;
        }

        return webviewtutorial.GetAll();
    }

    public List<shopbannerinfoTable.Row> GetShopBannerInfoDatas()
    {
        if (shopbannerinfo == null)
        {
            return null;
        }

        return shopbannerinfo.GetAll();
    }

    //count번째 슬롯 확장 코스트 가져오기
    public int GetHeroSlotExtendCost(int count)
    {
        if(heroslotextend == null)
        {
            return 0;
        }

        heroslotextendTable.Row findRow = heroslotextend.rowList.Find(
            x => x.count == count
        );

        // A count with no row costs 0, as does a missing table.
        if(findRow == null)
        {
            return 0;
        }

        return findRow.cost;
    }
}
