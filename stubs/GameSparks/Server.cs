// Stand-in for the game's GameSparks server: a store in one JSON file (setting GAME_SERVER) shared by every device that points at it.
// It keeps each player's id, name, last-seen time, saved farm and what happened to the player; it does not run the game.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json.Nodes;
using GameSparks.Api.Responses;
using GameSparks.Core;

namespace GameSparks
{
	internal static class Server
	{
		static string playerId;

		static string FilePath
		{
			get
			{
				var path = Environment.GetEnvironmentVariable("GAME_SERVER");
				return Path.GetFullPath(string.IsNullOrEmpty(path) ? "server.json" : path);
			}
		}

		static string Setting(string name, string fallback)
		{
			var value = Environment.GetEnvironmentVariable(name);
			return string.IsNullOrEmpty(value) ? fallback : value;
		}

		static long Now => DateTimeOffset.UtcNow.ToUnixTimeSeconds();

		internal static void Answer(string request, GSData attributes, GSTypedResponse response)
		{
			var key = request == "LogEventRequest" ? attributes.GetString("eventKey") : request;
			var result = response.ScriptData.data;
			if (key == "VERSION")
			{
				result["version"] = int.Parse(Setting("GAME_VERSION", "1"));
				result["url"] = Setting("GAME_RESOURCE_URL", "file://" + Path.Combine(AppContext.BaseDirectory, "resources.bundle"));
				return;
			}
			var root = File.Exists(FilePath) ? JsonNode.Parse(File.ReadAllText(FilePath)).AsObject() : new JsonObject { ["players"] = new JsonObject() };
			var players = root["players"].AsObject();
			if (request == "DeviceAuthenticationRequest")
			{
				var deviceId = attributes.GetString("deviceId");
				var found = players.FirstOrDefault(p => (string)p.Value["device"] == deviceId);
				var auth = (AuthenticationResponse)response;
				auth.NewPlayer = found.Value == null;
				playerId = found.Key ?? "player" + (players.Count + 1);
				if (found.Value == null)
					players[playerId] = new JsonObject { ["device"] = deviceId, ["name"] = "Player " + (players.Count + 1), ["lv"] = 1, ["adsVideo"] = true, ["events"] = new JsonArray(), ["invites"] = new JsonArray(), ["reports"] = new JsonArray() };
				auth.UserId = playerId;
				auth.DisplayName = (string)players[playerId]["name"];
			}
			var me = playerId == null ? null : players[playerId];
			if (me == null)
			{
				response.HasErrors = true;
				return;
			}
			me["lastSeen"] = Now;
			switch (key)
			{
				case "ChangeUserDetailsRequest":
					me["name"] = attributes.GetString("displayName");
					break;
				case "ListGameFriendsRequest":
					// Every other player is listed as a friend here, whereas GameSparks returns
					// only the player's own friends in the game.
					foreach (var p in players.Where(p => p.Key != playerId))
					{
						var friend = new _Player { Id = p.Key, DisplayName = (string)p.Value["name"], Online = Online(p.Value) };
						friend.ScriptData.data["lv"] = (long)p.Value["lv"];
						((ListGameFriendsResponse)response).Friends.items.Add(friend);
					}
					break;
				case "SAVE_DATA":
					me["data"] = ToJson(attributes.GetGSData("data"));
					me["lv"] = attributes.GetInt("lv");
					break;
				case "LOAD_DATA":
					var target = players[attributes.GetString("player") ?? playerId];
					if (target == null)
					{
						response.HasErrors = true;
						break;
					}
					result["name"] = (string)target["name"];
					result["online"] = Online(target);
					if (target["data"] != null)
						result["data"] = FromJson(target["data"]);
					break;
				case "LEADERBOARD":
					result["players"] = players.OrderByDescending(p => (long)p.Value["lv"]).Select(p => Row(p.Key, (string)p.Value["name"], (long)p.Value["lv"])).ToList();
					break;
				case "ACTIVITY":
					var events = me["events"].AsArray();
					result["events"] = events.Select(e => FromJson(e)).ToList();
					result["unseen"] = events.Count(e => !(bool)e["seen"]);
					if (attributes.GetBoolean("seen") == true)
						foreach (var e in events)
							e["seen"] = true;
					break;
				case "INVITABLE":
					result["friends"] = me["invites"].AsArray().Select(e => FromJson(e)).ToList();
					break;
				case "INVITE":
					foreach (var id in attributes.GetStringList("ids"))
						(me["invited"] ??= new JsonArray()).AsArray().Add(id);
					break;
				case "REPORT":
					me["reports"].AsArray().Add(attributes.GetString("text"));
					break;
				case "ATTACK":
					var victim = attributes.GetString("target") == null ? null : players[attributes.GetString("target")];
					if (victim == null)
					{
						response.HasErrors = true;
						break;
					}
					var lost = attributes.GetGSData("lostPet")?.GetStringList("pet") ?? new List<string>();
					var pets = victim["data"]?["pets"]?.AsArray();
					foreach (var record in lost)
					{
						var kind = string.Join(" ", record.Split(' ').Skip(1).Take(2));
						var pet = pets?.FirstOrDefault(p => string.Join(" ", ((string)p).Split(' ').Skip(1).Take(2)) == kind);
						if (pet != null)
							pets.Remove(pet);
					}
					victim["events"].AsArray().Add(new JsonObject { ["id"] = playerId, ["name"] = (string)me["name"], ["coin"] = attributes.GetLong("income") ?? 0, ["pets"] = ToJson(lost), ["monsters"] = ToJson(attributes.GetGSData("lostMonster")?.GetStringList("pet")), ["seen"] = false });
					break;
				case "LogEventRequest_DisableAds":
					me["adsDisabled"] = true;
					break;
				case "LogEventRequest_IsVisibleAdsVideo":
					result["isVisibleAdsVideo"] = (bool)me["adsVideo"];
					break;
				case "LogEventRequest_BlockAdsVideo":
					me["adsVideo"] = false;
					break;
			}
			File.WriteAllText(FilePath, root.ToJsonString(new System.Text.Json.JsonSerializerOptions { WriteIndented = true }));
		}

		static bool Online(JsonNode player) => player["lastSeen"] != null && Now - (long)player["lastSeen"] < 60;

		static GSData Row(string id, string name, long lv)
		{
			var row = new GSData();
			row.data["id"] = id;
			row.data["name"] = name;
			row.data["lv"] = lv;
			return row;
		}

		static JsonNode ToJson(object value)
		{
			switch (value)
			{
				case null: return null;
				case GSData d: return new JsonObject(d.data.Select(p => new KeyValuePair<string, JsonNode>(p.Key, ToJson(p.Value))));
				case string s: return JsonValue.Create(s);
				case IEnumerable list: return new JsonArray(list.Cast<object>().Select(ToJson).ToArray());
				case bool b: return JsonValue.Create(b);
				default: return JsonValue.Create(Convert.ToInt64(value));
			}
		}

		static object FromJson(JsonNode node)
		{
			switch (node)
			{
				case JsonObject o:
					var d = new GSData();
					foreach (var p in o)
						d.data[p.Key] = FromJson(p.Value);
					return d;
				case JsonArray a: return a.Select(FromJson).ToList();
				case JsonValue v when v.TryGetValue(out string s): return s;
				case JsonValue v when v.TryGetValue(out bool b): return b;
				case JsonValue v: return (long)v;
				default: return null;
			}
		}
	}
}
