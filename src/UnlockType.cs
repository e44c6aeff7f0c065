/*
 * Unlock condition kinds, mostly min and max pairs, with JSON handling given to
 * StringEnumConverterExt through the JsonConverter attribute.
 */
using Newtonsoft.Json;

[JsonConverter(typeof(StringEnumConverterExt))]
public enum UnlockType
{
	min_rank,
	max_rank,
	min_vip,
	min_vip_clear,
	max_vip,
	min_payment,
	max_payment,
	min_avg_payment,
	max_avg_payment,
	min_last_payment,
	max_last_payment,
	min_league,
	max_league,
	monster_level,
	min_account_lifetime,
	max_account_lifetime,
	coming_soon,
	min_max_power,
	max_max_power,
	min_gems,
	max_gems,
	have_quest,
	entered_guild_war,
	vip_is_active,
	cur_chest_slots,
	mini_event,
	test_group,
	except_test_group,
	now_in_guild,
	where_in_guild,
	tier_country,
	tutor_id_completed,
	have_bundle_event,
	have_big_event,
	min_event_roadmap_quest,
	max_event_roadmap_quest,
	/// <summary>
	/// Here max_datetime comes before min_datetime, the reverse of the order used by the other
	/// pairs.
	/// </summary>
	max_datetime,
	min_datetime,
	roadmap_chapter
}
