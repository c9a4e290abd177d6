// Stand-in for the PlayFab SDK (game server and sign-in): answers from the title data in the JSON file named by PLAYFAB_STANDIN, else fails as offline.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using UnityEngine;
using PlayFab.ClientModels;
using PlayFab.Json;

namespace PlayFab
{
	public delegate void ErrorCallback(PlayFabError error);

	public class PlayFabError
	{
		public string ErrorMessage { get; set; }
	}

	public static class PlayFabSettings
	{
		public static string TitleId;
	}

	public static class PlayFabClientAPI
	{
		static HashSet<string> accounts = new HashSet<string>();

		static PlayFabClientAPI()
		{
			Host.Resetting += () => accounts.Clear();
		}

		public static void LoginWithCustomID(LoginWithCustomIDRequest request, Action<LoginResult> resultCallback, ErrorCallback errorCallback, object customData = null)
		{
			// NewlyCreated is true only the first time a CustomId is seen since the last Host
			// reset, and PlayFabId echoes the CustomId. CreateAccount is ignored, whereas PlayFab
			// fails a login for an unknown id when CreateAccount is false.
			Answer(title => new LoginResult { PlayFabId = request.CustomId, NewlyCreated = accounts.Add(request.CustomId) }, resultCallback, errorCallback);
		}

		public static void ExecuteCloudScript(ExecuteCloudScriptRequest request, Action<ExecuteCloudScriptResult> resultCallback, ErrorCallback errorCallback, object customData = null)
		{
			// No script runs here: the result is the title file's property named FunctionName,
			// converted by ToObject, and FunctionParameter is ignored.
			Answer(title => new ExecuteCloudScriptResult { FunctionResult = title.TryGetProperty(request.FunctionName, out JsonElement value) ? ToObject(value) : null }, resultCallback, errorCallback);
		}

		public static void UpdateUserTitleDisplayName(UpdateUserTitleDisplayNameRequest request, Action<UpdateUserTitleDisplayNameResult> resultCallback, ErrorCallback errorCallback, object customData = null)
		{
			Answer(title => new UpdateUserTitleDisplayNameResult(), resultCallback, errorCallback);
		}

		// The file is read at each call; the answer comes on the next frame, as a network call's would.
		static void Answer<T>(Func<JsonElement, T> answer, Action<T> resultCallback, ErrorCallback errorCallback)
		{
			string path = Environment.GetEnvironmentVariable("PLAYFAB_STANDIN");
			string text = string.IsNullOrEmpty(path) || !File.Exists(path) ? null : File.ReadAllText(path);
			Host.Post(() =>
			{
				if (text == null)
				{
					errorCallback(new PlayFabError { ErrorMessage = "Cannot reach the PlayFab server" });
					return;
				}
				using (JsonDocument title = JsonDocument.Parse(text)) resultCallback(answer(title.RootElement));
			});
		}

		static object ToObject(JsonElement value)
		{
			switch (value.ValueKind)
			{
				case JsonValueKind.Object:
					JsonObject obj = new JsonObject();
					foreach (JsonProperty p in value.EnumerateObject()) obj[p.Name] = ToObject(p.Value);
					return obj;
				case JsonValueKind.Array: return value.EnumerateArray().Select(ToObject).ToList();
				case JsonValueKind.String: return value.GetString();
				case JsonValueKind.Number: return value.TryGetInt64(out long l) ? l : value.GetDouble();
				case JsonValueKind.True: return true;
				case JsonValueKind.False: return false;
				default: return null;
			}
		}
	}

	public static class SimpleJson
	{
		public static string SerializeObject(object json) => JsonSerializer.Serialize(json);
		public static T DeserializeObject<T>(string json, JsonSerializerOptions strategy) => JsonSerializer.Deserialize<T>(json, strategy);
	}
}

namespace PlayFab.Internal
{
	public static class PlayFabUtil
	{
		public static readonly JsonSerializerOptions ApiSerializerStrategy = new JsonSerializerOptions();
	}
}

namespace PlayFab.Json
{
	public class JsonObject : Dictionary<string, object>
	{
		public override string ToString() => JsonSerializer.Serialize(this);
	}
}

namespace PlayFab.ClientModels
{
	public class LoginWithCustomIDRequest
	{
		public string TitleId { get; set; }
		public string CustomId { get; set; }
		public bool CreateAccount { get; set; }
	}

	public class LoginResult
	{
		public string PlayFabId { get; set; }
		public bool NewlyCreated { get; set; }
	}

	public class ExecuteCloudScriptRequest
	{
		public string FunctionName { get; set; }
		public object FunctionParameter { get; set; }
		public bool GeneratePlayStreamEvent { get; set; }
	}

	public class ExecuteCloudScriptResult
	{
		public object FunctionResult { get; set; }
	}

	public class UpdateUserTitleDisplayNameRequest
	{
		public string DisplayName { get; set; }
	}

	public class UpdateUserTitleDisplayNameResult
	{
	}
}
