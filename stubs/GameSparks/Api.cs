// Stand-in for the GameSparks SDK's generated API (GameSparks.Api.Requests/Responses/Messages): the requests and responses the game sends and reads.
using GameSparks.Core;

namespace GameSparks.Api.Responses
{
	public class LogEventResponse : GSTypedResponse {}

	public class AuthenticationResponse : GSTypedResponse
	{
		public string UserId { get; internal set; }
		public string DisplayName { get; internal set; }
		public bool? NewPlayer { get; internal set; }
	}

	public class ChangeUserDetailsResponse : GSTypedResponse {}

	public class _Player : GSTypedResponse
	{
		public string Id { get; internal set; }
		public string DisplayName { get; internal set; }
		public bool? Online { get; internal set; }
	}

	public class ListGameFriendsResponse : GSTypedResponse
	{
		public GSEnumerable<_Player> Friends { get; internal set; } = new GSEnumerable<_Player>();
	}
}

namespace GameSparks.Api.Requests
{
	using GameSparks.Api.Responses;

	public class DeviceAuthenticationRequest : GSTypedRequest<DeviceAuthenticationRequest, AuthenticationResponse>
	{
		public DeviceAuthenticationRequest SetDeviceId(string deviceId) { attributes.Add("deviceId", deviceId); return this; }
	}

	public class ChangeUserDetailsRequest : GSTypedRequest<ChangeUserDetailsRequest, ChangeUserDetailsResponse>
	{
		public ChangeUserDetailsRequest SetDisplayName(string displayName) { attributes.Add("displayName", displayName); return this; }
	}

	public class LogEventRequest : GSTypedRequest<LogEventRequest, LogEventResponse>
	{
		public LogEventRequest SetEventKey(string eventKey) { attributes.Add("eventKey", eventKey); return this; }
		public LogEventRequest SetEventAttribute(string name, object value) { attributes.Add(name, value); return this; }
	}

	public class ListGameFriendsRequest : GSTypedRequest<ListGameFriendsRequest, ListGameFriendsResponse> {}

	public class LogEventRequest_DisableAds : GSTypedRequest<LogEventRequest_DisableAds, LogEventResponse> {}

	public class LogEventRequest_IsVisibleAdsVideo : GSTypedRequest<LogEventRequest_IsVisibleAdsVideo, LogEventResponse> {}

	public class LogEventRequest_BlockAdsVideo : GSTypedRequest<LogEventRequest_BlockAdsVideo, LogEventResponse> {}
}

namespace GameSparks.Api.Messages { internal static class NamespaceMarker {} }
