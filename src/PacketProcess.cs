/// <summary>
/// Routes each received PACKET to handling code by its protocol number. execute drops the
/// keep-alive code 2, logs codes outside 11..24006 as wrong when logging is on, and forwards the
/// rest. execute_ByGameServer converts the code to eProtocol and passes it through a long run of
/// independent switch statements, where a matching case builds the typed PK_ object from the
/// packet. It then calls Process on that object once. No state is kept between calls, and the only
/// outside flag read is Util.IsLoging. execute_ByGameServer is private, so execute and its range
/// test are the only way in.
/// </summary>
public static class PacketProcess
{
	/// <summary>
	/// Entry point for every received packet: code 2 is a keep-alive and is only logged, codes 11
	/// to 24006 go to the game-server dispatcher, and all others are logged as wrong when logging
	/// is on.
	/// </summary>
	public static void execute (ref PACKET _receivedPacket)
	{
		// The range test below uses the raw ushort code, before any cast to eProtocol, so a code
		// outside 11..24006 never reaches the switches even if eProtocol has a member with that
		// value.
		ushort ptcl = (ushort)_receivedPacket.ptcl;
		// The keep-alive needs no reply or state change here, so it is only logged and no packet
		// object is built.
		if (ptcl == 2) {
			// IsLoging gates both messages in this method. With it off, a keep-alive and an
			// out-of-range code both pass without any output, and only in-range codes cause any
			// work.
			if (Util.IsLoging) {
				Util.Log ("--- Receive keep_alive   by server ---");
			}
		} else if (ptcl > 10 && ptcl < 24007) {
			// Boundary check by example: 11 and 24006 are forwarded, while 10 and 24007 fall
			// through to the wrong-code branch. The packet is forwarded by ref, so the dispatcher
			// and each PK_ constructor it calls see the caller's own variable.
			execute_ByGameServer (ref _receivedPacket);
		} else if (Util.IsLoging) {
			// Reached for codes 0, 1 and 3 through 10, and for 24007 and above. The message shows
			// the number in decimal, so it can be matched directly against eProtocol values.
			// Nothing is thrown, and the packet is simply dropped.
			Util.Log ("Wrong PTCL !!!!!! : " + ptcl);
		}
	}

	/// <summary>
	/// Turns the raw packet into its typed PK_ class and runs its Process. The switches are
	/// independent, and each code is expected to appear in only one of them. If a code were listed
	/// in two switches, the later switch would overwrite the object built by the earlier one, and
	/// only that last object would be processed.
	/// </summary>
	static void execute_ByGameServer (ref PACKET _receivedPacket)
	{
		// This stays null for any in-range code that no case lists, so such a packet is silently
		// ignored below.
		PACKET pacekt = null;

		// 受信したパケットに対する処理
		eProtocol protocol = (eProtocol)_receivedPacket.ptcl;
		// The enum cast does no validation. An in-range number that names no eProtocol member
		// still converts, matches no case anywhere and leaves the object null. protocol is read
		// once, before any constructor runs. If a constructor replaced the packet through its ref
		// parameter, later switches would still test the original code.
		switch (protocol) {
		case eProtocol.MC_NOTICE_SEND_ALLUSER:
			// Each PK_ constructor receives the packet by ref and is expected to read its typed
			// fields from it. Process is not called until every switch has run.
			pacekt = new PK_MC_NOTICE_SEND_ALLUSER (ref _receivedPacket);
			break;
		}

		// These are separate statements rather than one switch, so the compiler cannot reject a
		// code listed in two of them, although it does reject a duplicate label within one switch.
		// If a code were listed twice, both constructors would run in turn against the same packet
		// before the second object replaced the first.
		switch (protocol) {
		// A new code needs a case in exactly one group and a number within 11..24006. A case for a
		// number outside that range is never reached, because execute stops such codes first.
		case eProtocol.MC_LOAD_FREE_GOTCHA:
			pacekt = new PK_MC_LOAD_FREE_GOTCHA (ref _receivedPacket);
			break;
		case eProtocol.MC_ACTION_GOTCHA:
			pacekt = new PK_MC_ACTION_GOTCHA (ref _receivedPacket);
			break;
		case eProtocol.MC_GOTCHA_ALARM:
			pacekt = new PK_MC_GOTCHA_ALARM (ref _receivedPacket);
			break;
	//-------------------------------------------[ RECOMMENDER ]!!!!!!

		case eProtocol.MC_RECOMMENDER_CHECK:
			// The divider above only marks a change of topic: the recommender cases are labels in
			// the same switch as the gotcha cases, not a separate dispatch step.
			pacekt = new PK_MC_RECOMMENDER_CHECK (ref _receivedPacket);
			break;
		case eProtocol.MC_SEND_RECOMMENDER:
			pacekt = new PK_MC_SEND_RECOMMENDER (ref _receivedPacket);
			break;
		case eProtocol.MC_RECOMMENDER_COUNT:
			pacekt = new PK_MC_RECOMMENDER_COUNT (ref _receivedPacket);
			break;

			}

		switch (protocol) {
		// The LbC_ codes share this dispatcher with the MC_ codes, so they must also fall inside
		// the 11..24006 range checked in execute.
		case eProtocol.LbC_SEND_VILLAGESERVER_INFO:
			pacekt = new PK_LbC_SEND_VILLAGESERVER_INFO (ref _receivedPacket);
			break;

		case eProtocol.LbC_SEND_NEW_GAMESERVER_INFO:
			pacekt = new PK_LbC_SEND_NEW_GAMESERVER_INFO (ref _receivedPacket);
			break;
		case eProtocol.LbC_SEND_JAPAN_SDK_CHECK:
			pacekt = new PK_LbC_SEND_JAPAN_SDK_CHECK (ref _receivedPacket);
			break;
			
		// The login and account cases share this switch with the LbC_ cases. The order of cases
		// inside one switch has no effect, because each label matches exactly one value. The other
		// Kakao codes sit in the friend group further down.
		case eProtocol.MC_LOGIN:
			pacekt = new PK_MC_LOGIN (ref _receivedPacket);
			break;
		case eProtocol.MC_CHECK_LOGIN:
			pacekt = new PK_MC_CHECK_LOGIN (ref _receivedPacket);
			break;
		case eProtocol.MC_KAKAO_UNREGISTER:
			pacekt = new PK_MC_KAKAO_UNREGISTER (ref _receivedPacket);
			break;
		case eProtocol.MC_MAKE_ACCOUNT:
			pacekt = new PK_MC_MAKE_ACCOUNT (ref _receivedPacket);
			break;
		case eProtocol.MC_OVERLAP_RALRATIA_ID:
			pacekt = new PK_MC_OVERLAP_RALRATIA_ID (ref _receivedPacket);
			break;
		}

		// A switch with a single case acts as a plain equality test on protocol. More tutorial
		// codes can be added here without changing how any other code is handled.
		switch (protocol) {
		case eProtocol.MC_UPDATE_TUTORIAL:
			pacekt = new PK_MC_UPDATE_TUTORIAL (ref _receivedPacket);
			break;
		}

		// No case in any group returns early. Control always runs through every remaining switch
		// before reaching the Process call at the end, even after a match has been found.
		switch (protocol) {
		case eProtocol.MC_NATIVE_SERVER_USER_JOIN:
			pacekt = new PK_MC_NATIVE_SERVER_USER_JOIN (ref _receivedPacket);
			break;

		case eProtocol.MC_LOAD_USERDATA_INFO:
			pacekt = new PK_MC_LOAD_USERDATA_INFO (ref _receivedPacket);
			break;

		case eProtocol.MC_SEND_LEVEL_UP:
			pacekt = new PK_MC_SEND_LEVEL_UP (ref _receivedPacket);
			break;
		}
		
		
		// chef state
		switch (protocol) {
		// A constructor that throws leaves this method at once. No later switch and no Process
		// call runs for that packet, and the exception reaches whoever called execute.
		case eProtocol.MC_LOAD_CHEF_STATE:
			pacekt = new PK_MC_LOAD_CHEF_STATE (ref _receivedPacket);
			break;
		case eProtocol.MC_LOAD_CHEF_MENU_STATE:
			pacekt = new PK_MC_LOAD_CHEF_MENU_STATE (ref _receivedPacket);
			break;
		case eProtocol.MC_LOAD_CHEF_MISSION_STATE:
			pacekt = new PK_MC_LOAD_CHEF_MISSION_STATE (ref _receivedPacket);
			break;
		case eProtocol.MC_PASS_CHEF_MISSION:
			pacekt = new PK_MC_PASS_CHEF_MISSION (ref _receivedPacket);
			break;
		case eProtocol.MC_BUY_CHEF:
			pacekt = new PK_MC_BUY_CHEF (ref _receivedPacket);
			break;
		case eProtocol.MC_MENU_PASS_LEVEL:
			pacekt = new PK_MC_MENU_PASS_LEVEL (ref _receivedPacket);
			break;
		case eProtocol.MC_MENU_UP_BONUS:
			pacekt = new PK_MC_MENU_UP_BONUS (ref _receivedPacket);
			break;
		}

		// MEPA codes fall into two families: the request and accept codes here, and the
		// store-object codes LOAD, BUY, MOVE and SELL in the store groups below. The latter map to
		// PK_ classes ending in _MEPA.
		switch (protocol) {
		case eProtocol.MC_REQUEST_MEPA:
			pacekt = new PK_MC_REQUEST_MEPA (ref _receivedPacket);
			break;

		case eProtocol.MC_ACCEPT_MEPA:
			pacekt = new PK_MC_ACCEPT_MEPA (ref _receivedPacket);
			break;
		}

		// coop state
		switch (protocol) {
		// Coop handling is also spread out. MC_ACTIVE_FROM_CANDY_COOP_OBJECT and MC_SEND_BUY_COOP
		// are here, while the LOAD, BUY, MOVE, SELL and HARVEST store cases for coop objects are
		// in other groups. Look in each of them when changing coop packets.
		case eProtocol.MC_LOAD_COOPSTATE:
			pacekt = new PK_MC_LOAD_COOPSTATE (ref _receivedPacket);
			break;

		case eProtocol.MC_REQUEST_COOP:
			pacekt = new PK_MC_REQUEST_COOP (ref _receivedPacket);
			break;

		case eProtocol.MC_INSERT_COOPSTATE:
			pacekt = new PK_MC_INSERT_COOPSTATE (ref _receivedPacket);
			break;

		case eProtocol.MC_ACCEPT_COOP:
			pacekt = new PK_MC_ACCEPT_COOP (ref _receivedPacket);
			break;

		case eProtocol.MC_ACCEPT_COOPSTATE:
			pacekt = new PK_MC_ACCEPT_COOPSTATE (ref _receivedPacket);
			break;

		case eProtocol.MC_REJECT_COOP:
			pacekt = new PK_MC_REJECT_COOP (ref _receivedPacket);
			break;

		case eProtocol.MC_REJECT_COOPSTATE:
			pacekt = new PK_MC_REJECT_COOPSTATE (ref _receivedPacket);
			break;

		case eProtocol.MC_FIRST_AUTO_REJECT:
			pacekt = new PK_MC_FIRST_AUTO_REJECT (ref _receivedPacket);
			break;

		case eProtocol.MC_SECOND_AUTO_HARVEST:
			pacekt = new PK_MC_SECOND_AUTO_HARVEST (ref _receivedPacket);
			break;

		case eProtocol.MC_GET_COOP_HARVEST:
			pacekt = new PK_MC_GET_COOP_HARVEST (ref _receivedPacket);
			break;

		case eProtocol.MC_LOAD_FINISH_COOP:
			pacekt = new PK_MC_LOAD_FINISH_COOP (ref _receivedPacket);
			break;

		case eProtocol.MC_FINISH_REJECT_COOP:
			pacekt = new PK_MC_FINISH_REJECT_COOP (ref _receivedPacket);
			break;

		case eProtocol.MC_FINISH_COOP_HARVEST:
			pacekt = new PK_MC_FINISH_COOP_HARVEST (ref _receivedPacket);
			break;

		case eProtocol.MC_ACTIVE_STORE_COOP_OBJECT:
			pacekt = new PK_MC_ACTIVE_STORE_COOP_OBJECT (ref _receivedPacket);
			break;

		case eProtocol.MC_ACTIVE_FROM_CANDY_COOP_OBJECT:
			pacekt = new PK_MC_ACTIVE_FROM_CANDY_COOP_OBJECT (ref _receivedPacket);
			break;

		case eProtocol.MC_SEND_BUY_COOP:
			pacekt = new PK_MC_SEND_BUY_COOP (ref _receivedPacket);
			break;
		}

		
		// This group mixes friend, guest event, secret recipe and store-loading codes. Floor,
		// wall, normal, coop and mepa objects each have a case in all four of the LOAD, BUY, MOVE
		// and SELL groups. STORE_BASE appears only here, under LOAD.
		switch (protocol) {
		case eProtocol.MC_LOAD_FRIEND_LEVEL_LIST:
			pacekt = new PK_MC_LOAD_FRIEND_LEVEL_LIST (ref _receivedPacket);
			break;

		case eProtocol.MC_LOAD_FRIEND_BASEINFO:
			pacekt = new PK_MC_LOAD_FRIEND_BASEINFO (ref _receivedPacket);
			break;

		case eProtocol.MC_LOAD_GUEST_EVENT:
			pacekt = new PK_MC_LOAD_GUEST_EVENT (ref _receivedPacket);
			break;

		case eProtocol.MC_LOAD_SECRET_RECIPE:
			pacekt = new PK_MC_LOAD_SECRET_RECIPE (ref _receivedPacket);
			break;

		case eProtocol.MC_LOAD_STORE_FLOOR_TILE:
			// Here the case name and the class name differ (FLOOR_TILE against FLOOR). Keep the
			// pairing as written when editing. The same holds for the other LOAD, BUY, MOVE and
			// SELL store cases.
			pacekt = new PK_MC_LOAD_STORE_FLOOR (ref _receivedPacket);
			break;

		case eProtocol.MC_LOAD_STORE_BASE:
			pacekt = new PK_MC_LOAD_STORE_BASE (ref _receivedPacket);
			break;

		case eProtocol.MC_LOAD_STORE_WALL_OBJECT:
			pacekt = new PK_MC_LOAD_STORE_WALL (ref _receivedPacket);
			break;

		case eProtocol.MC_LOAD_STORE_NORMAL_OBJECT:
			pacekt = new PK_MC_LOAD_STORE_NORMAL (ref _receivedPacket);
			break;

		case eProtocol.MC_LOAD_STORE_COOP_OBJECT:
			pacekt = new PK_MC_LOAD_STORE_COOP (ref _receivedPacket);
			break;

		case eProtocol.MC_LOAD_STORE_MEPA_OBJECT:
			pacekt = new PK_MC_LOAD_STORE_MEPA (ref _receivedPacket);
			break;

		case eProtocol.MC_LOAD_MATERIAL_INFO:
			pacekt = new PK_MC_LOAD_MATERIAL_INFO (ref _receivedPacket);
			break;

		case eProtocol.MC_LOAD_TOOL_INFO:
			pacekt = new PK_MC_LOAD_TOOL_INFO (ref _receivedPacket);
			break;

		case eProtocol.MC_LOAD_CHEF_STORE_RECIPE_INFO:
			pacekt = new PK_MC_LOAD_CHEF_STORE_RECIPE_INFO (ref _receivedPacket);
			break;

		case eProtocol.MC_LOAD_CHEF_STORE:
			pacekt = new PK_MC_LOAD_CHEF_STORE (ref _receivedPacket);
			break;
		}

		// Chef store codes span several groups. Loading is in the previous switch, buying, cooking
		// and harvesting are here, and moving and selling are in the MOVE and SELL groups below.
		switch (protocol) {
		case eProtocol.MC_BUY_CHEF_STORE:
			pacekt = new PK_MC_BUY_CHEF_STORE (ref _receivedPacket);
			break;

		case eProtocol.MC_BUY_CHEF_STORE_RECIPE:
			pacekt = new PK_MC_BUY_CHEF_STORE_RECIPE (ref _receivedPacket);
			break;

		case eProtocol.MC_CHEF_STORE_MAKE_COOKING:
			pacekt = new PK_MC_CHEF_STORE_MAKE_COOKING (ref _receivedPacket);
			break;

		case eProtocol.MC_HARVEST_CHEF_STORE:
			pacekt = new PK_MC_HARVEST_CHEF_STORE (ref _receivedPacket);
			break;

		case eProtocol.MC_FAST_HARVEST_CHEF_STORE:
			pacekt = new PK_MC_FAST_HARVEST_CHEF_STORE (ref _receivedPacket);
			break;

		case eProtocol.MC_SELL_COOK_QUEST:
			pacekt = new PK_MC_SELL_COOK_QUEST (ref _receivedPacket);
			break;

		case eProtocol.MC_LOAD_COOK_QUEST_INFO:
			pacekt = new PK_MC_LOAD_COOK_QUEST_INFO (ref _receivedPacket);
			break;

		case eProtocol.MC_DELETE_COOK_QUEST:
			pacekt = new PK_MC_DELETE_COOK_QUEST (ref _receivedPacket);
			break;
		}

		// The payment-related codes for dollar items, authenticode and receipt share this switch
		// with the store purchases. MC_LOG_PAYMENT is handled separately, in the etc group.
		switch (protocol) {
		case eProtocol.MC_BUY_SECRET_RECIPE:
			pacekt = new PK_MC_BUY_SECRET_RECIPE (ref _receivedPacket);
			break;

		case eProtocol.MC_BUY_ETC_ITEM:
			pacekt = new PK_MC_BUY_ETC_ITEM (ref _receivedPacket);
			break;

		case eProtocol.MC_BUY_STORE_FLOOR_TILE:
			pacekt = new PK_MC_BUY_STORE_FLOOR (ref _receivedPacket);
			break;

		case eProtocol.MC_BUY_STORE_WALL_OBJECT:
			pacekt = new PK_MC_BUY_STORE_WALL (ref _receivedPacket);
			break;

		case eProtocol.MC_BUY_STORE_NORMAL_OBJECT:
			pacekt = new PK_MC_BUY_STORE_NORMAL (ref _receivedPacket);
			break;

		case eProtocol.MC_BUY_STORE_COOP_OBJECT:
			pacekt = new PK_MC_BUY_STORE_COOP (ref _receivedPacket);
			break;

		case eProtocol.MC_BUY_STORE_MEPA_OBJECT:
			pacekt = new PK_MC_BUY_STORE_MEPA (ref _receivedPacket);
			break;

		case eProtocol.MC_BUY_DOLLAR_ITEM:
			pacekt = new PK_MC_BUY_DOLLAR_ITEM (ref _receivedPacket);
			break;

		case eProtocol.MC_REQUEST_AUTHENTICODE:
			pacekt = new PK_MC_REQUEST_AUTHENTICODE (ref _receivedPacket);
			break;

		case eProtocol.MC_REQUEST_RECEIPT:
			pacekt = new PK_MC_REQUEST_RECEIPT (ref _receivedPacket);
			break;

		case eProtocol.MC_CONNECT_EVENT_UP:
			pacekt = new PK_MC_CONNECT_EVENT_UP (ref _receivedPacket);
			break;
		}

		// MC_MOVE_CHEF_STORE keeps its full name in its class, unlike the store-object cases above
		// it, which drop _TILE or _OBJECT.
		switch (protocol) {
		case eProtocol.MC_MOVE_STORE_FLOOR_TILE:
			pacekt = new PK_MC_MOVE_STORE_FLOOR (ref _receivedPacket);
			break;

		case eProtocol.MC_MOVE_STORE_WALL_OBJECT:
			pacekt = new PK_MC_MOVE_STORE_WALL (ref _receivedPacket);
			break;

		case eProtocol.MC_MOVE_STORE_NORMAL_OBJECT:
			pacekt = new PK_MC_MOVE_STORE_NORMAL (ref _receivedPacket);
			break;

		case eProtocol.MC_MOVE_STORE_COOP_OBJECT:
			pacekt = new PK_MC_MOVE_STORE_COOP (ref _receivedPacket);
			break;

		case eProtocol.MC_MOVE_STORE_MEPA_OBJECT:
			pacekt = new PK_MC_MOVE_STORE_MEPA (ref _receivedPacket);
			break;

		case eProtocol.MC_MOVE_CHEF_STORE:
			pacekt = new PK_MC_MOVE_CHEF_STORE (ref _receivedPacket);
			break;
		}

		// MC_SELL_SECRET_RECIPE pairs with the LOAD and BUY secret recipe cases in earlier groups,
		// so a change to that packet family touches three switches.
		switch (protocol) {
		case eProtocol.MC_SELL_SECRET_RECIPE:
			pacekt = new PK_MC_SELL_SECRET_RECIPE (ref _receivedPacket);
			break;

		case eProtocol.MC_SELL_STORE_FLOOR_TILE:
			pacekt = new PK_MC_SELL_STORE_FLOOR (ref _receivedPacket);
			break;

		case eProtocol.MC_SELL_STORE_WALL_OBJECT:
			pacekt = new PK_MC_SELL_STORE_WALL (ref _receivedPacket);
			break;

		case eProtocol.MC_SELL_STORE_NORMAL_OBJECT:
			pacekt = new PK_MC_SELL_STORE_NORMAL (ref _receivedPacket);
			break;

		case eProtocol.MC_SELL_STORE_COOP_OBJECT:
			pacekt = new PK_MC_SELL_STORE_COOP (ref _receivedPacket);
			break;

		case eProtocol.MC_SELL_STORE_MEPA_OBJECT:
			pacekt = new PK_MC_SELL_STORE_MEPA (ref _receivedPacket);
			break;

		case eProtocol.MC_SELL_CHEF_STORE:
			pacekt = new PK_MC_SELL_CHEF_STORE (ref _receivedPacket);
			break;
		}

		switch (protocol) {
		case eProtocol.MC_HARVEST_GUEST_EVENT:
			pacekt = new PK_MC_HARVEST_GUEST_EVENT (ref _receivedPacket);
			break;

		case eProtocol.MC_SELECT_MAKE_COOKING:
			pacekt = new PK_MC_SELECT_MAKE_COOKING (ref _receivedPacket);
			break;

		case eProtocol.MC_HARVEST_STORE_COOKING_OBJECT:
			// The same renaming rule applies to the harvest cases: HARVEST_STORE_COOKING_OBJECT
			// and HARVEST_STORE_COOP_OBJECT both map to classes without the _OBJECT suffix. Keep
			// these pairings as written.
			pacekt = new PK_MC_HARVEST_STORE_COOKING (ref _receivedPacket);
			break;

		case eProtocol.MC_HARVEST_STORE_COOP_OBJECT:
			pacekt = new PK_MC_HARVEST_STORE_COOP (ref _receivedPacket);
			break;

		case eProtocol.MC_MANAGER_HARVEST:
			pacekt = new PK_MC_MANAGER_HARVEST (ref _receivedPacket);
			break;

		case eProtocol.MC_MANAGER_MIDDLE_CALC:
			pacekt = new PK_MC_MANAGER_MIDDLE_CALC (ref _receivedPacket);
			break;
		}

		//candy + star
		switch (protocol) {
		// Not every fast-harvest code is here. MC_FAST_HARVEST_CHEF_STORE sits in the chef store
		// group above and maps to its own class.
		case eProtocol.MC_INTERIOR_FAST_BUILDING:
			pacekt = new PK_MC_INTERIOR_FAST_BUILDING (ref _receivedPacket);
			break;
		case eProtocol.MC_INTERIOR_FAST_HARVEST:
			pacekt = new PK_MC_INTERIOR_FAST_HARVEST (ref _receivedPacket);
			break;
		case eProtocol.MC_COOK_FAST_HARVEST:
			pacekt = new PK_MC_COOK_FAST_HARVEST (ref _receivedPacket);
			break;
		case eProtocol.MC_INTERIOR_UPGRADE:
			pacekt = new PK_MC_INTERIOR_UPGRADE (ref _receivedPacket);
			break;
		}

		//--------------------------------------------------------
		//퀘스트
		switch (protocol) {
		// Quests come in three families, one per switch: in-progress, social and always.
		// MC_USE_CANDY_END_ALWAYS_QUEST is listed here rather than in the always-quest switch,
		// which works the same way because every switch tests the same value.
		case eProtocol.MC_LOAD_ING_QUEST:
			pacekt = new PK_MC_LOAD_ING_QUEST (ref _receivedPacket);
			break;
		case eProtocol.MC_GET_NEW_QUEST:
			pacekt = new PK_MC_GET_NEW_QUEST (ref _receivedPacket);
			break;

		case eProtocol.MC_UPDATE_INGQUEST_CURCOUNT:
			pacekt = new PK_MC_UPDATE_INGQUEST_CURCOUNT (ref _receivedPacket);
			break;

		case eProtocol.MC_UPDATE_INGQUEST_STATE:
			pacekt = new PK_MC_UPDATE_INGQUEST_STATE (ref _receivedPacket);
			break;

		case eProtocol.MC_USE_CANDY_END_QUEST:
			pacekt = new PK_MC_USE_CANDY_END_QUEST (ref _receivedPacket);
			break;
		case eProtocol.MC_COMPLETE_QUEST:
			pacekt = new PK_MC_COMPLETE_QUEST (ref _receivedPacket);
			break;
		case eProtocol.MC_USE_CANDY_END_ALWAYS_QUEST:
			pacekt = new PK_MC_USE_CANDY_END_ALWAYS_QUEST (ref _receivedPacket);
			break;
		}

		switch (protocol) {
		case eProtocol.MC_LOAD_SOCIAL_QUEST:
			pacekt = new PK_MC_LOAD_SOCIAL_QUEST (ref _receivedPacket);
			break;
		case eProtocol.MC_LOAD_SOCIAL_FRIEND:
			pacekt = new PK_MC_LOAD_SOCIAL_FRIEND (ref _receivedPacket);
			break;
		case eProtocol.MC_GET_NEW_SOCIAL_QUEST:
			pacekt = new PK_MC_GET_NEW_SOCIAL_QUEST (ref _receivedPacket);
			break;
		}

		// MC_USE_CANDY_ALWAYS_QUEST_STAND_TIME is a different code from
		// MC_USE_CANDY_END_ALWAYS_QUEST in the first quest switch, and each maps to its own class.
		switch (protocol) {
		case eProtocol.MC_LOAD_ALWAYS_QUEST:
			pacekt = new PK_MC_LOAD_ALWAYS_QUEST (ref _receivedPacket);
			break;
		case eProtocol.MC_GET_NEW_ALWAYS_QUEST:
			pacekt = new PK_MC_GET_NEW_ALWAYS_QUEST (ref _receivedPacket);
			break;

		case eProtocol.MC_UPDATE_ALWAYS_QUEST_CURCOUNT:
			pacekt = new PK_MC_UPDATE_ALWAYS_QUEST_CURCOUNT (ref _receivedPacket);
			break;

		case eProtocol.MC_UPDATE_ALWAYS_QUEST_STATE:
			pacekt = new PK_MC_UPDATE_ALWAYS_QUEST_STATE (ref _receivedPacket);
			break;
		case eProtocol.MC_COMPLETE_ALWAYS_QUEST:
			pacekt = new PK_MC_COMPLETE_ALWAYS_QUEST (ref _receivedPacket);
			break;

		case eProtocol.MC_USE_CANDY_ALWAYS_QUEST_STAND_TIME:
			pacekt = new PK_MC_USE_CANDY_ALWAYS_QUEST_STAND_TIME (ref _receivedPacket);
			break;
		}

		//----------------------------------------------------------
		//비밀편지
		switch (protocol) {
		// The mystery-letter codes are grouped under the heading above them, and each builds its
		// class with the same ref constructor pattern.
		case eProtocol.MC_CHECK_MYSTERY_LETTER:
			pacekt = new PK_MC_CHECK_MYSTERY_LETTER (ref _receivedPacket);
			break;

		case eProtocol.MC_SHOW_MYSTERY_LETTER:
			pacekt = new PK_MC_SHOW_MYSTERY_LETTER (ref _receivedPacket);
			break;

		case eProtocol.MC_LOAD_MYSTERY_LETTER:
			pacekt = new PK_MC_LOAD_MYSTERY_LETTER (ref _receivedPacket);
			break;

		case eProtocol.MC_REQUEST_FRIEND_MYSTERY_LETTER:
			pacekt = new PK_MC_REQUEST_FRIEND_MYSTERY_LETTER (ref _receivedPacket);
			break;

		}
		
		
		// etc
		switch (protocol) {
		case eProtocol.MC_TEST_SETINFO:
			// Test codes are dispatched in every build; nothing here filters them.
			pacekt = new PK_MC_TEST_SETINFO (ref _receivedPacket);
			break;

		case eProtocol.MC_EVENT_UP_VALUE:
			pacekt = new PK_MC_EVENT_UP_VALUE (ref _receivedPacket);
			break;

		case eProtocol.MC_REQUEST_RALRATIA_CPI:
			pacekt = new PK_MC_REQUEST_RALRATIA_CPI (ref _receivedPacket);
			break;

		case eProtocol.MC_TEST_PING:
			pacekt = new PK_MC_TEST_PING (ref _receivedPacket);
			break;

		case eProtocol.MC_UPDATE_OPTION:
			pacekt = new PK_MC_UPDATE_OPTION (ref _receivedPacket);
			break;
			
		case eProtocol.MC_UPDATE_OPENING:
			pacekt = new PK_MC_UPDATE_OPENING (ref _receivedPacket);
			break;
		
		case eProtocol.MC_UPDATE_STAR_POPUP:
			pacekt = new PK_MC_UPDATE_STAR_POPUP (ref _receivedPacket);
			break;
			
			
		// MC_LOG_PAYMENT is dispatched here, away from the purchase and receipt codes in the buy
		// group.
		case eProtocol.MC_LOG_PAYMENT:
			pacekt = new PK_MC_LOG_PAYMENT (ref _receivedPacket);
			break;

		case eProtocol.MC_DAILY_CHECK_EVENT:
			pacekt = new PK_MC_DAILY_CHECK_EVENT (ref _receivedPacket);
			break;

		case eProtocol.MC_NEW_ARRIVE_MESSAGE:
			pacekt = new PK_MC_NEW_ARRIVE_MESSAGE (ref _receivedPacket);
			break;
		}


		//-----------------------------------------------------------------------------	
		// mypage
		switch (protocol) {
		// The gift codes here (LOAD, SEND, CONFIRM, RECEIVE) are separate from the social friend
		// gift codes in a later switch, and the two sets map to different classes.
		case eProtocol.MC_SET_MYPICTURE:
			pacekt = new PK_MC_SET_MYPICTURE (ref _receivedPacket);
			break;

		case eProtocol.MC_LOAD_NOTICE:
			pacekt = new PK_MC_LOAD_NOTICE (ref _receivedPacket);
			break;

		case eProtocol.MC_REQUEST_ALARM:
			pacekt = new PK_MC_REQUEST_ALARM (ref _receivedPacket);
			break;

		case eProtocol.MC_SEND_COMMENT:
			pacekt = new PK_MC_SEND_COMMENT (ref _receivedPacket);
			break;

		case eProtocol.MC_LOAD_COMMENT:
			pacekt = new PK_MC_LOAD_COMMENT (ref _receivedPacket);
			break;

		case eProtocol.MC_LOAD_MESSAGE:
			pacekt = new PK_MC_LOAD_MESSAGE (ref _receivedPacket);
			break;

		case eProtocol.MC_SEND_MESSAGE:
			pacekt = new PK_MC_SEND_MESSAGE (ref _receivedPacket);
			break;

		case eProtocol.MC_SET_MYINTRODUCE:
			pacekt = new PK_MC_SET_MYINTRODUCE (ref _receivedPacket);
			break;

		// The enum member is spelled INTRDUCE and the class INTRODUCE; both names must stay
		// exactly as they are declared elsewhere.
		case eProtocol.MC_LOAD_INTRDUCE_INFO:
			pacekt = new PK_MC_LOAD_INTRODUCE_INFO (ref _receivedPacket);
			break;
			
		case eProtocol.MC_LOAD_GIFT:
			pacekt = new PK_MC_LOAD_GIFT (ref _receivedPacket);
			break;
		
		case eProtocol.MC_SEND_GIFT:
			pacekt = new PK_MC_SEND_GIFT (ref _receivedPacket);
			break;	
			
		case eProtocol.MC_CONFIRM_GIFT:
			pacekt = new PK_MC_CONFIRM_GIFT (ref _receivedPacket);
			break;	
			
		case eProtocol.MC_RECEIVE_GIFT:
			pacekt = new PK_MC_RECEIVE_GIFT (ref _receivedPacket);
			break;	
		}
		
		// friend
		switch (protocol) {
		// The friend group also holds the Kakao invite and sleep-user codes. MC_KAKAO_UNREGISTER
		// is in the login group, not here.
		case eProtocol.MC_LOAD_FRIENDCOUNT_INFO:
			pacekt = new PK_MC_LOAD_FRIENDCOUNT_INFO (ref _receivedPacket);
			break;


		case eProtocol.MC_ACTION_FRIEND:
			pacekt = new PK_MC_ACTION_FRIEND (ref _receivedPacket);
			break;

		case eProtocol.MC_RECOMMEND_FRIEND:
			pacekt = new PK_MC_RECOMMEND_FRIEND (ref _receivedPacket);
			break;

		case eProtocol.MC_SEARCH_FRIEND_ID:
			pacekt = new PK_MC_SEARCH_FRIEND_ID (ref _receivedPacket);
			break;

		case eProtocol.MC_REQ_FACEBOOK_FRIEND_STATE:
			pacekt = new PK_MC_REQ_FACEBOOK_FRIEND_STATE (ref _receivedPacket);
			break;

		// Glove packets are dispatched in this friend group, as the note after this switch states,
		// so no separate glove switch exists.
		case eProtocol.MC_MOVE_FRIEND_GLOVE:
			pacekt = new PK_MC_MOVE_FRIEND_GLOVE (ref _receivedPacket);
			break;
			
		case eProtocol.MC_CHECK_KAKAO_INVITE:
			pacekt = new PK_MC_CHECK_KAKAO_INVITE (ref _receivedPacket);
			break;	
		
		case eProtocol.MC_KAKAO_FRIEND_INVITE:
			pacekt = new PK_MC_KAKAO_FRIEND_INVITE (ref _receivedPacket);
			break;	

		case eProtocol.MC_LOAD_KAKAO_INVITE_COUNT:
			pacekt = new PK_MC_LOAD_KAKAO_INVITE_COUNT (ref _receivedPacket);
			break;
		
		case eProtocol.MC_LOAD_CHECK_SLEEP_USER:
			pacekt = new PK_MC_LOAD_CHECK_SLEEP_USER (ref _receivedPacket);
			break;
			
		case eProtocol.MC_SEND_SLEEP_USER_INVITE:
			pacekt = new PK_MC_SEND_SLEEP_USER_INVITE (ref _receivedPacket);
			break;

		case eProtocol.MC_REWARD_SLEEP_USER_INVITE:
			pacekt = new PK_MC_REWARD_SLEEP_USER_INVITE (ref _receivedPacket);
			break;
			
		}

		// glove 는 friend에서 처리함.

		switch (protocol) {
		// MC_INVEN_INTERIOR_INPUT and MC_INVEN_INTERIOR_OUTPUT go with the inventory codes, not
		// with the interior fast-building group.
		case eProtocol.MC_INVEN_LOAD:
			pacekt = new PK_MC_INVEN_LOAD (ref _receivedPacket);
			break;

		case eProtocol.MC_EQUIP_INVENITEM:
			pacekt = new PK_MC_EQUIP_INVENITEM (ref _receivedPacket);
			break;

		case eProtocol.MC_DELETE_INVENITEM:
			pacekt = new PK_MC_DELETE_INVENITEM (ref _receivedPacket);
			break;

		case eProtocol.MC_INVEN_SIZEUP:
			pacekt = new PK_MC_INVEN_SIZEUP (ref _receivedPacket);
			break;

		case eProtocol.MC_RESETNEW_INVEN:
			pacekt = new PK_MC_RESETNEW_INVEN (ref _receivedPacket);
			break;

		case eProtocol.MC_INVEN_INTERIOR_INPUT:
			pacekt = new PK_MC_INVEN_INTERIOR_INPUT (ref _receivedPacket);
			break;

		case eProtocol.MC_INVEN_INTERIOR_OUTPUT:
			pacekt = new PK_MC_INVEN_INTERIOR_OUTPUT (ref _receivedPacket);
			break;
		}

		// social gift
		switch (protocol) {
		case eProtocol.MC_LOAD_SOCIAL_FRIEND_GIFT:
			pacekt = new PK_MC_LOAD_SOCIAL_FRIEND_GIFT (ref _receivedPacket);
			break;

		case eProtocol.MC_GET_SOCIAL_FRIEND_GIFT:
			pacekt = new PK_MC_GET_SOCIAL_FRIEND_GIFT (ref _receivedPacket);
			break;
		}


		switch (protocol) {
		case eProtocol.MC_GIVE_HEART_FRIEND:
			pacekt = new PK_MC_GIVE_HEART_FRIEND (ref _receivedPacket);
			break;

		case eProtocol.MC_LOAD_HEART_FROM_FRIEND:
			pacekt = new PK_MC_LOAD_HEART_FROM_FRIEND (ref _receivedPacket);
			break;

		case eProtocol.MC_GET_HEART_FROM_FRIEND:
			pacekt = new PK_MC_GET_HEART_FROM_FRIEND (ref _receivedPacket);
			break;
		}

		// The experience and social-point rankings are here, while rose rankings are in the rose
		// switch below.
		switch (protocol) {
		case eProtocol.MC_LOAD_EXP_RANKING:
			pacekt = new PK_MC_LOAD_EXP_RANKING (ref _receivedPacket);
			break;

		case eProtocol.MC_LOAD_MY_EXP_RANK:
			pacekt = new PK_MC_LOAD_MY_EXP_RANK (ref _receivedPacket);
			break;

		case eProtocol.MC_LOAD_FRIEND_EXPRANK:
			pacekt = new PK_MC_LOAD_FRIEND_EXPRANK (ref _receivedPacket);
			break;

		case eProtocol.MC_LOAD_SOCIALPOINT_RANKING:
			pacekt = new PK_MC_LOAD_SOCIALPOINT_RANKING (ref _receivedPacket);
			break;

		case eProtocol.MC_LOAD_MY_SOCIALPOINT_RANK:
			pacekt = new PK_MC_LOAD_MY_SOCIALPOINT_RANK (ref _receivedPacket);
			break;

		case eProtocol.MC_LOAD_FRIEND_SOCIALPOINT_RANK:
			pacekt = new PK_MC_LOAD_FRIEND_SOCIALPOINT_RANK (ref _receivedPacket);
			break;
		}

		//-----------------------------------------------------------[ROSE]

		switch (protocol) {
		case eProtocol.MC_GIVE_ROSE:
			pacekt = new PK_MC_GIVE_ROSE (ref _receivedPacket);
			break;

		case eProtocol.MC_LOAD_GUESTBOOK:
			pacekt = new PK_MC_LOAD_GUESTBOOK (ref _receivedPacket);
			break;

		case eProtocol.MC_SEND_GUESTBOOK:
			pacekt = new PK_MC_SEND_GUESTBOOK (ref _receivedPacket);
			break;

		case eProtocol.MC_LOAD_ROSE_RANKING:
			pacekt = new PK_MC_LOAD_ROSE_RANKING (ref _receivedPacket);
			break;


		case eProtocol.MC_DELETE_GUESTBOOK:
			pacekt = new PK_MC_DELETE_GUESTBOOK (ref _receivedPacket);
			break;

		case eProtocol.MC_LOAD_FRIEND_ROSERANK:
			pacekt = new PK_MC_LOAD_FRIEND_ROSERANK (ref _receivedPacket);
			break;


		case eProtocol.MC_LOAD_ROSE_REWARD_ABLE:
			pacekt = new PK_MC_LOAD_ROSE_REWARD_ABLE (ref _receivedPacket);
			break;

		case eProtocol.MC_REWARD_ROSE_ITEM:
			pacekt = new PK_MC_REWARD_ROSE_ITEM (ref _receivedPacket);
			break;
		}

		//event
		switch (protocol) {
		// EVENT_BUFFSYSTEM has no MC_ prefix, but like every other code it must lie within
		// 11..24006 to reach this switch.
		case eProtocol.EVENT_BUFFSYSTEM:
			pacekt = new PK_EVENT_BUFFSYSTEM (ref _receivedPacket);
			break;

		case eProtocol.MC_ONCE_BUFFSYSTEM:
			pacekt = new PK_MC_ONCE_BUFFSYSTEM (ref _receivedPacket);
			break;
		}

		// Only a matched code reaches Process, and Process runs at most once per received packet.
		if (pacekt != null) {
			// Process runs synchronously on the thread that called execute, so execute does not
			// return until it finishes. Any exception it throws leaves execute to its caller.
			pacekt.Process ();
			// Clearing the local has no effect after return; the object is referenced only from
			// this method.
			pacekt = null;
		}
	}
}
