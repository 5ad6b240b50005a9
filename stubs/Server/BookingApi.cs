// Replacement for the booking server: the web API (https://booking.example/GA/{SystemGroup}/api/{Controller}[/{id}]/{Method}) answered from ServerState.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using static GlobalBooker.Server.ServerState;

namespace GlobalBooker.Server
{
	/// <summary>A failure the app reads from the envelope's Header (ErrorCode by name, ErrorText).</summary>
	public sealed class ApiError : Exception
	{
		/// <summary>
		/// Envelope looks this name up in the seed's ResultCodes to fill the header's ErrorCode. A
		/// name that is not listed there gets UnknownError's value instead.
		/// </summary>
		public string Code { get; }

		/// <summary>
		/// ValidationError is the default, used for plain input checks. Handlers pass another name
		/// where the app must react in its own way, such as InvalidSessionToken, which makes it log
		/// in again, or InvalidOpenAuthUser.
		/// </summary>
		public ApiError(string text, string code = "ValidationError") : base(text)
		{
			Code = code;
		}
	}

	/// <summary>One request: its system group, id segment, header and data, and the logged-in customer.</summary>
	internal sealed class Call
	{
		/// <summary>
		/// SystemGroup comes from the path and Id from the optional id segment, which may be null.
		/// DeviceID and Token are read from the request header before any handler runs.
		/// </summary>
		public string SystemGroup, Id, DeviceID, Token;
		/// <summary>
		/// This is the system group's JSON from ServerState. Handle throws before dispatching when
		/// it is null, so handlers index it without checks.
		/// </summary>
		public JObject System;
		public JToken Data;
		/// <summary>
		/// Customer stays null only on NoSession routes and CustomerApp routes. Every other handler
		/// can dereference it, because Handle has already refused the call otherwise.
		/// </summary>
		public Customer Customer;
		/// <summary>
		/// Handlers add text here, and Envelope copies it into the header on success and on an
		/// ApiError alike. Messages added before a throw still reach the app.
		/// </summary>
		public readonly List<string> Messages = new List<string>();
	}

	/// <summary>
	/// The table maps "Controller/Method" to a handler that takes a Call and returns the Data part
	/// of the reply. Handle wraps that data, or the error that was thrown, in the Header/Data
	/// envelope.
	/// </summary>
	internal sealed class BookingApi
	{
		/// <summary>
		/// These routes run without a live session. Together with every CustomerApp route, they are
		/// the only ones where Call.Customer may be null. Logout and ConfigurePush still use the
		/// customer when a session is found.
		/// </summary>
		private static readonly HashSet<string> NoSession = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
		{
			"AppSession/Login", "AppSession/OpenAuthLogin", "AppSession/Logout", "AppSession/SendForgottenPasswordEmail", "AppSession/ConfigurePushNotifications",
			"Registration/RegisterCustomer", "Registration/ResendVerification", "Registration/VerifyCustomer", "Registration/CancelRegistration"
		};
		/// <summary>
		/// The order is what the app sends as a number: EnumName maps 0 to Registration and 1 to
		/// RemoveRegistration.
		/// </summary>
		private static readonly string[] PushInstructions = { "Registration", "RemoveRegistration" };
		/// <summary>
		/// EnumName reads a numeric RequestStatus through this order: 0 is Unknown, 1 is Accepted
		/// and 2 is Rejected.
		/// </summary>
		private static readonly string[] SplitStatuses = { "Unknown", "Accepted", "Rejected" };
		/// <summary>
		/// The server owns these fields. BookingJson removes them from the stored request before
		/// writing its own values, and Update never copies them from the app, so a value the app
		/// sends for Status or Driver is dropped.
		/// </summary>
		private static readonly string[] Managed =
		{
			"Identifier", "RequestedDateUTC", "CreatedDateUTC", "CompletedDateUTC", "Status", "StatusText", "BookingStatus", "BookingOwner", "IsSplitPayment",
			"SplitPaymentsJson", "TrackingContactsJson", "VehicleDescription", "VehicleRegistration", "VehicleETAInMinutes", "DriverRatingSubmitted",
			"RCCISecurityCode", "BookingFare", "Driver", "CurrencySymbol", "CurrencyCode"
		};

		/// <summary>
		/// This is the state shared by every route. Handlers read and change it only inside
		/// Handle's lock on its Gate.
		/// </summary>
		private readonly ServerState _s;
		private readonly Dictionary<string, Func<Call, JToken>> _routes;

		public BookingApi(ServerState state)
		{
			_s = state;
			// Keys compare ignoring case, so "booking/create" finds Create. The small read-only
			// replies are inline lambdas; they have the same access to the Call as the named
			// handlers.
			_routes = new Dictionary<string, Func<Call, JToken>>(StringComparer.OrdinalIgnoreCase)
			{
				["AppSession/Login"] = Login, ["AppSession/OpenAuthLogin"] = OpenAuthLogin, ["AppSession/Logout"] = Logout,
				["AppSession/ChangePassword"] = ChangePassword, ["AppSession/ConfigurePushNotifications"] = ConfigurePush,
				["AppSession/GetHostConfiguration"] = HostConfiguration, ["AppSession/GetRemarks"] = Remarks,
				["AppSession/GetShareAppDetails"] = c => c.System["Share"].DeepClone(), ["AppSession/SendForgottenPasswordEmail"] = ForgottenPassword,
				["Account/Authenticate"] = c => new JObject { ["Authenticated"] = Authenticate(c, AccountOf(c.Data)) != null },
				["Account/GetRequiredDetails"] = RequiredDetails,
				["Booking/Create"] = Create, ["Booking/Cancel"] = Cancel, ["Booking/CreateRidePayBooking"] = RidePay,
				["Booking/GetServiceEstimate"] = Estimate, ["Booking/Status"] = c => StatusJson(Mine(c), c.Customer),
				["Booking/GetStatusUpdateForBookings"] = c => new JArray(Listed(c).Select(b => StatusJson(b, c.Customer))),
				["Booking/RateTrip"] = RateTrip, ["Booking/Update"] = Update, ["Booking/NotifyUserPickedUpStatus"] = PickedUp,
				["Booking/SplitPaymentsRequest"] = SplitPayments, ["Booking/UpdateSplitPaymentRequest"] = UpdateSplit,
				["Booking/GetBookingDetailsFromRequestTokenForSplitPayment"] = SplitBooking,
				["Booking/TrackMyTaxiLiveBookingPhoneNumbers"] = LiveTracking, ["Booking/GetPlaceByID"] = PlaceById,
				["Booking/GetHistory"] = History,
				["CreditCard/Get"] = c => Cards(c, null), ["CreditCard/Add"] = AddCard, ["CreditCard/Remove"] = RemoveCard, ["CreditCard/Update"] = UpdateCard,
				["Customer/AcceptTermsAndConditions"] = AcceptTerms, ["Customer/AddFavourite"] = c => SaveFavourite(c, true),
				["Customer/UpdateFavourite"] = c => SaveFavourite(c, false), ["Customer/DeleteFavourite"] = DeleteFavourite,
				["Customer/GetFavourites"] = c => DS(new JArray(c.Customer.Favourites), c.Customer.Stamp),
				["Customer/ChangeDetails"] = ChangeDetails,
				["Customer/GetDefaults"] = c => new JObject { ["Defaults"] = c.Customer.Defaults.DeepClone() }, ["Customer/ChangeDefaults"] = ChangeDefaults,
				["Customer/GetAccountDetails"] = c => new JObject { ["Account"] = c.Customer.Account?.DeepClone() }, ["Customer/ChangeAccountDetails"] = ChangeAccount,
				["Customer/DeleteProfile"] = DeleteProfile, ["Customer/RateApp"] = RateApp,
				["Customer/TrackMyTaxiRetrievePhoneNumbers"] = c => DS(new JArray(c.Customer.Contacts), c.Customer.Stamp),
				["Customer/TrackMyTaxiAddPhoneNumber"] = AddContacts, ["Customer/TrackMyTaxiRemovePhoneNumber"] = RemoveContact,
				["Customer/TrackMyTaxiForgotPin"] = ForgotPin,
				["CustomerApp/AppConfiguration"] = AppConfiguration, ["CustomerApp/HostRequest"] = c => new JObject { ["HostDetails"] = HostDetails(c) },
				["CustomerApp/ServiceRequest"] = Service, ["CustomerApp/GetNearbyVehicles"] = Nearby,
				["CustomerApp/GetServiceProviderDetails"] = Providers,
				["CustomerApp/AddressLookup"] = AddressLookup, ["CustomerApp/LatLongForAddress"] = c => new JObject { ["Address"] = Places.AddressJson(Places.Find(_s, Str(c.Data, "Address", "PlaceID")) ?? throw new ApiError("Address not found.")) },
				["CustomerApp/LatLongToAddress"] = ReverseLookup, ["CustomerApp/Log"] = AppLog,
				["PromotionCode/GetActiveBookingPromoCodes"] = c => DS(new JArray(Promotions(c).Select(p => PromoJson(p))), c.Customer.Stamp),
				["PromotionCode/GetActivePromoCodes"] = c => DS(new JArray(Promotions(c).Where(p => c.Customer.PromoCodes.Contains((string)p["PromotionCode"])).Select(p => PromoJson(p))), c.Customer.Stamp),
				["PromotionCode/GetPaybackCreditStatus"] = c => DS(c.Customer.PaybackCredit > 0 ? $"You have {Currency(c)["Symbol"]}{c.Customer.PaybackCredit:0.00} payback credit." : "", c.Customer.Stamp),
				["PromotionCode/GetPromotionCampaignDetails"] = c => new JObject { ["PromotionCampaign"] = DS(c.System["Campaign"].DeepClone(), 1) },
				["PromotionCode/VerifyPromoCode"] = VerifyPromo,
				["Registration/RegisterCustomer"] = Register, ["Registration/ResendVerification"] = ResendVerification,
				["Registration/VerifyCustomer"] = VerifyCustomer, ["Registration/CancelRegistration"] = CancelRegistration
			};
		}

		/// <summary>Answers one call with its envelope as JSON text; the second value names the result for the log. Null when no such route.</summary>
		public (string reply, string result) Handle(string systemGroup, string controller, string id, string method, JObject body)
		{
			// The controller and method segments form the route key. The id segment stays out of
			// it and travels in Call.Id.
			var key = $"{controller}/{method}";
			if (!_routes.TryGetValue(key, out var handler))
			{
				// An unknown route gets a null reply and no envelope, unlike failures inside a
				// handler, which always produce one.
				return (null, "NotFound");
			}
			// Session lookup, session renewal and the handler all run under the shared Gate. Calls
			// therefore change ServerState one at a time and never see each other half done.
			lock (_s.Gate)
			{
				var header = Prop(body, "Header");
				// The Call is built before the try block so that both catch blocks can still read
				// its Messages.
				var call = new Call { SystemGroup = systemGroup, Id = id, System = _s.System(systemGroup), Data = Prop(body, "Data"), DeviceID = Str(header, "DeviceID") };
				try
				{
					if (call.System == null)
					{
						throw new ApiError($"Unknown system group {systemGroup}.");
					}
					// A token that is missing, unknown or expired leaves Customer null. A live one
					// has its expiry pushed to SessionMinutes from now on every call: with 30,
					// each call buys 30 more minutes. A session whose customer was removed also
					// leaves Customer null.
					var token = call.Token = Str(header, "LoginSessionToken");
					if (token != null && _s.Sessions.TryGetValue(token, out var session) && session.ExpiresUtc > DateTime.UtcNow)
					{
						call.Customer = _s.Customers.FirstOrDefault(c => c.CustomerID == session.CustomerID);
						session.ExpiresUtc = DateTime.UtcNow.AddMinutes((double)_s.Seed["SessionMinutes"]);
					}
					// The check comes after the session lookup. A NoSession or CustomerApp route
					// still gets the customer when a valid token was sent, but runs with null when
					// none was.
					if (call.Customer == null && !NoSession.Contains(key) && !controller.Equals("CustomerApp", StringComparison.OrdinalIgnoreCase))
					{
						throw new ApiError("Your session has expired. Please log in again.", "InvalidSessionToken");
					}
					// The handler's return value becomes Data under ErrorCode Success with an
					// empty ErrorText.
					var data = handler(call);
					return (Envelope("Success", "", call.Messages, data).ToString(Formatting.None), "Success");
				}
				catch (ApiError e)
				{
					// An ApiError becomes an envelope with its code name, its text, the messages
					// gathered so far and null Data. The second value reports the same code name.
					return (Envelope(e.Code, e.Message, call.Messages, null).ToString(Formatting.None), e.Code);
				}
				catch (InvalidOperationException e)
				{
					// LINQ First or a failing cast on JSON throws InvalidOperationException, for
					// example when a fleet's DefaultCarType is missing. That becomes UnknownError.
					// Any other exception type is not caught here and leaves Handle.
					return (Envelope("UnknownError", e.Message, call.Messages, null).ToString(Formatting.None), "UnknownError");
				}
			}
		}

		/// <summary>
		/// Data is null on every failure. Messages keeps the order in which handlers added them.
		/// </summary>
		public JObject Envelope(string code, string text, IEnumerable<string> messages, JToken data) => new JObject
		{
			["Header"] = new JObject { ["ErrorCode"] = _s.Seed["ResultCodes"][code] ?? _s.Seed["ResultCodes"]["UnknownError"], ["ErrorText"] = text, ["Messages"] = new JArray(messages) },
			["Data"] = data
		};

		// ---- AppSession -------------------------------------------------------------------------

		private JToken Login(Call c)
		{
			// The email is looked up only within the call's system group, so the same address in
			// another group is a different customer.
			var customer = ByEmail(c.SystemGroup, Str(c.Data, "EmailAddress", "Email", "Username"));
			// A null Password marks an open-auth customer. Testing it first stops a request
			// without a Password from matching that null, so such customers can only sign in
			// through OpenAuthLogin.
			if (customer == null || customer.Password == null || customer.Password != Str(c.Data, "Password"))
			{
				throw new ApiError("Invalid email address or password.");
			}
			// Success always opens a new session; any earlier session of the customer stays valid.
			return LoginReply(c, customer);
		}

		private JToken OpenAuthLogin(Call c)
		{
			// OpenAuthLogin signs in a customer by the provider's user id, creating the customer
			// the first time unless the app only asks whether one exists.
			var userId = Str(c.Data, "OAuthProviderUserID");
			if (string.IsNullOrWhiteSpace(userId))
			{
				throw new ApiError("The sign-in provider gave no user.");
			}
			// The match is on IsOpenAuthCustomer and the provider user id within the group. The
			// provider type is not compared.
			var customer = _s.Customers.FirstOrDefault(x => x.SystemGroup == c.SystemGroup && x.IsOpenAuthCustomer && x.OAuthProviderUserID == userId);
			if (customer == null)
			{
				// With CheckForRegistration true the app is only probing. An unknown user is
				// refused with InvalidOpenAuthUser and nothing is created.
				if ((bool?)Prop(c.Data, "CheckForRegistration") == true)
				{
					throw new ApiError("There is no account for this sign-in yet. Please sign up.", "InvalidOpenAuthUser");
				}
				var email = Str(c.Data, "Email", "EmailAddress");
				// An address already held by a password customer is refused rather than linked, so
				// the two kinds of account never share an email within a group.
				if (email != null && ByEmail(c.SystemGroup, email) != null)
				{
					throw new ApiError("An account with this email address already exists. Please log in with your password.");
				}
				// The new customer is created with a null password, which keeps Login from ever
				// accepting it.
				customer = _s.NewCustomer(c.SystemGroup, email, null);
				// Open-auth customers are verified at once and never go through VerifyCustomer's
				// code.
				customer.IsOpenAuthCustomer = customer.IsVerified = true;
				customer.OAuthProviderUserID = userId;
				customer.OAuthProviderType = Prop(c.Data, "OAuthProviderType")?.DeepClone();
				customer.FirstName = Str(c.Data, "FirstName");
				customer.MiddleName = Str(c.Data, "MiddleName");
				customer.LastName = Str(c.Data, "LastName");
				customer.ProfileImage = Str(c.Data, "ProfileImage");
				customer.IsEmailVerified = (bool?)Prop(c.Data, "IsEmailVerified") ?? false;
				// An unknown promo code does not stop the sign-up. RegisterPromo only adds a
				// header message for it.
				RegisterPromo(c, customer, Str(c.Data, "PromoCode"));
			}
			// An existing customer's stored names and picture are not updated from the data sent.
			return LoginReply(c, customer);
		}

		private JObject LoginReply(Call c, Customer customer)
		{
			// The GUID in "N" format is 32 hex digits without dashes, and it is also the key into
			// Sessions.
			var token = Guid.NewGuid().ToString("N");
			// The DeviceID is stored with the session so that Logout can end the customer's other
			// sessions on the same device.
			_s.Sessions[token] = new Session { Token = token, CustomerID = customer.CustomerID, DeviceID = c.DeviceID, ExpiresUtc = DateTime.UtcNow.AddMinutes((double)_s.Seed["SessionMinutes"]) };
			// RemoteSettings is copied so that later changes to the reply cannot reach the seed.
			return new JObject { ["SessionToken"] = token, ["Customer"] = CustomerJson(customer), ["RemoteSettings"] = _s.Seed["RemoteSettings"].DeepClone() };
		}

		/// <summary>Ends the session sent and the customer's other sessions on this device; a stale token is already logged out.</summary>
		private JToken Logout(Call c)
		{
			// The token sent is removed even when it had expired. When a customer was found, every
			// session of theirs with the same DeviceID goes too. ToList takes the keys first,
			// because removing from a Dictionary while enumerating it throws.
			foreach (var token in _s.Sessions.Where(s => s.Key == c.Token || c.Customer != null && s.Value.CustomerID == c.Customer.CustomerID && s.Value.DeviceID == c.DeviceID).Select(s => s.Key).ToList())
			{
				_s.Sessions.Remove(token);
			}
			return new JObject();
		}

		private JToken ChangePassword(Call c)
		{
			var newPassword = Str(c.Data, "NewPassword");
			// The current password is checked before the new one, so a wrong current password is
			// reported even when the new one is also too short.
			if (c.Customer.Password != Str(c.Data, "Password"))
			{
				throw new ApiError("The current password is not correct.");
			}
			// The new password needs six characters or more, counted as sent: "abc12" is refused
			// and "abc123" is accepted. Only a blank one is refused for its whitespace.
			if (string.IsNullOrWhiteSpace(newPassword) || newPassword.Length < 6)
			{
				throw new ApiError("The new password must have at least 6 characters.");
			}
			c.Customer.Password = newPassword;
			return new JObject { ["Message"] = "Your password has been changed." };
		}

		private JToken ConfigurePush(Call c)
		{
			// A call without a DeviceID uses the key "", so all such calls share one push target.
			var device = c.DeviceID ?? "";
			// Only RemoveRegistration, by name or as 1, removes the target. Anything else
			// registers or replaces it, including null, 0, an unknown number or an unknown name.
			if (EnumName(Prop(c.Data, "Instruction"), PushInstructions) == "RemoveRegistration")
			{
				_s.PushTargets.Remove(device);
			}
			else
			{
				// The entry for a device is overwritten each time. CustomerID is null when the
				// call had no session.
				_s.PushTargets[device] = new JObject
				{
					["CustomerID"] = c.Customer?.CustomerID, ["Context"] = Str(c.Data, "Context"),
					["PushTarget"] = Prop(c.Data, "PushTarget")?.DeepClone(), ["PushEnvironment"] = Prop(c.Data, "PushEnvironment")?.DeepClone()
				};
			}
			return new JObject();
		}

		/// <summary>
		/// Each fleet's DefaultCarType is resolved with First. An identifier missing from its
		/// CarTypes throws InvalidOperationException, which Handle reports as UnknownError. The
		/// stamp is fixed at 1 because DS always reports the data as out of sync.
		/// </summary>
		private JToken HostConfiguration(Call c) => new JObject
		{
			["Fleets"] = DS(new JArray(c.System["Fleets"].Select(f => new JObject
			{
				["Identifier"] = f["Identifier"], ["Name"] = f["Name"],
				["CarTypes"] = new JArray(f["CarTypes"].Select(CarTypeJson)),
				["DefaultCarType"] = CarTypeJson(f["CarTypes"].First(t => (string)t["Identifier"] == (string)f["DefaultCarType"])),
				["PriceQuoteEnabled"] = f["PriceQuoteEnabled"], ["AddTipToQuotedFare"] = f["AddTipToQuotedFare"]
			})), 1)
		};

		/// <summary>
		/// Alias repeats Name, because the seed's car types give no separate alias.
		/// </summary>
		private static JObject CarTypeJson(JToken t) => new JObject { ["Identifier"] = t["Identifier"], ["Name"] = t["Name"], ["NMsg"] = t["NMsg"], ["Alias"] = t["Name"] };

		private JToken Remarks(Call c) => new JObject { ["Remarks"] = DS(c.System["Remarks"].DeepClone(), 1) };

		private JToken ForgottenPassword(Call c)
		{
			// Open-auth customers are treated as having no account here, because they have no
			// password to reset.
			var customer = ByEmail(c.SystemGroup, Str(c.Data, "Email", "EmailAddress", "Username"));
			if (customer == null || customer.IsOpenAuthCustomer)
			{
				throw new ApiError("There is no account with this email address.");
			}
			// Code(6) gives six digits from 100000 to 999999, so the code never starts with 0. The
			// code is only stored and sent; no route here reads it back.
			customer.ResetCode = Code(6);
			_s.Send($"email to {customer.Email}: reset your password at {_s.Seed["BaseUrl"]}/reset?code={customer.ResetCode}");
			return new JObject { ["Message"] = $"We have sent an email to {customer.Email} with a link to reset your password." };
		}

		// ---- Account (corporate accounts of the system) ------------------------------------------

		private static JObject AccountOf(JToken data) => Obj(data, "Account", "AccountDetails") ?? data as JObject;

		/// <summary>The system's account the details name, when every required number and PIN matches.</summary>
		private JObject Authenticate(Call c, JObject details)
		{
			// A missing account leaves the local function uncalled, since && stops at account !=
			// null.
			var account = (JObject)c.System["Accounts"].FirstOrDefault(a => (string)a["AccountNumber"] == Str(details, "AccountNumber"));
			// A flag set to false lets any value through; true needs the sent field to equal the
			// stored one. For example, with AccountPinRequired true and both user flags false,
			// only AccountPIN is compared.
			bool matches(string required, string field) => !(bool)account[required] || (string)account[field] == Str(details, field);
			return account != null && matches("AccountPinRequired", "AccountPIN") && matches("UserNumberRequired", "UserNumber") && matches("UserPinRequired", "UserPIN") ? account : null;
		}

		private JToken RequiredDetails(Call c)
		{
			// RequiredDetails tells the app which account fields to ask for, without checking any
			// PIN.
			var account = c.System["Accounts"].FirstOrDefault(a => (string)a["AccountNumber"] == Str(AccountOf(c.Data), "AccountNumber")) ?? throw new ApiError("Unknown account number.");
			var reply = new JObject();
			// The seven flags are copied as stored. A flag the account lacks is set to null in the
			// reply.
			foreach (var name in new[] { "AccountPinRequired", "UserNumberRequired", "UserPinRequired", "CostCentreRequired", "ExternallyVerified", "RequiresCoPayment", "OrderNumberRequired" })
			{
				reply[name] = account[name];
			}
			// An account without CostCentres gets an empty array, so the app always has a list.
			reply["CostCentres"] = account["CostCentres"]?.DeepClone() ?? new JArray();
			return reply;
		}

		private JToken ChangeAccount(Call c)
		{
			var details = AccountOf(c.Data);
			// A blank or missing AccountNumber removes the customer's account instead of failing.
			if (string.IsNullOrWhiteSpace(Str(details, "AccountNumber")))
			{
				c.Customer.Account = null;
				return new JObject { ["Customer"] = CustomerJson(c.Customer), ["Message"] = "The account has been removed." };
			}
			// The same check as Account/Authenticate: the number must exist and every required
			// field must match.
			var account = Authenticate(c, details) ?? throw new ApiError("The account number or PIN is not correct.");
			// The PINs and numbers are stored as the customer sent them, and the three flags come
			// from the account itself. Name is used only in the message.
			c.Customer.Account = new JObject
			{
				["AccountNumber"] = account["AccountNumber"], ["AccountPIN"] = Str(details, "AccountPIN"), ["UserNumber"] = Str(details, "UserNumber"),
				["UserPIN"] = Str(details, "UserPIN"), ["CostCentreName"] = Str(details, "CostCentreName"), ["ExternallyVerified"] = account["ExternallyVerified"],
				["RequiresCoPayment"] = account["RequiresCoPayment"], ["OrderNumberRequired"] = account["OrderNumberRequired"]
			};
			return new JObject { ["Customer"] = CustomerJson(c.Customer), ["Message"] = $"Account {account["Name"]} has been saved." };
		}

		// ---- Booking ---------------------------------------------------------------------------

		private JToken Create(Call c)
		{
			// The body is cloned so that the Fleet, CarType and PromoCode handling below changes
			// the booking's copy and not the request. It is sent either under Booking or as the
			// data itself.
			var data = (JObject)(Obj(c.Data, "Booking") ?? c.Data as JObject ?? throw new ApiError("No booking was sent.")).DeepClone();
			// The hash is the customer id followed by the compact JSON as sent. The same fields in
			// another order give another hash.
			var hash = c.Customer.CustomerID + data.ToString(Formatting.None);
			// The same body from the same customer within two minutes, with that booking not
			// cancelled, returns the earlier booking instead of making a second one. Message is
			// null so the app shows no new confirmation.
			var repeat = _s.Bookings.FirstOrDefault(b => b.RequestHash == hash && b.Status != "Cancelled" && b.CreatedUtc > DateTime.UtcNow.AddMinutes(-2));
			if (repeat != null)
			{
				return new JObject { ["Message"] = null, ["Booking"] = BookingJson(repeat, c.Customer) };
			}
			var pickup = Geo(data, "Pickup") ?? throw new ApiError("Please choose a pickup address.");
			// The pickup point must lie inside the system's Boundary polygon, or the booking is
			// refused before anything is stored.
			if (!Inside((JArray)c.System["Boundary"], pickup.lat, pickup.lng))
			{
				throw new ApiError($"Sorry, {c.System["Name"]} does not pick up from this address.");
			}
			// With no Fleet sent, the customer's default FleetID is used. Neither one naming a
			// fleet gives "Please choose a fleet."
			var fleetId = Str(data["Fleet"], "Identifier") ?? (string)c.Customer.Defaults["FleetID"];
			var fleet = c.System["Fleets"].FirstOrDefault(f => (string)f["Identifier"] == fleetId) ?? throw new ApiError("Please choose a fleet.");
			// Fleet and CarType are cut down to identifier and name, whatever else the app sent in
			// them.
			data["Fleet"] = new JObject { ["Identifier"] = fleet["Identifier"], ["Name"] = fleet["Name"] };
			// A missing car type falls back to the fleet's DefaultCarType.
			var carTypeId = Str(data["CarType"], "Identifier") ?? (string)fleet["DefaultCarType"];
			var carType = fleet["CarTypes"].FirstOrDefault(t => (string)t["Identifier"] == carTypeId) ?? throw new ApiError($"{fleet["Name"]} has no such car type.");
			data["CarType"] = new JObject { ["Identifier"] = carType["Identifier"], ["Name"] = carType["Name"] };
			var promo = Str(data, "PromoCode");
			if (!string.IsNullOrWhiteSpace(promo))
			{
				// A promotion picked from the current list comes by its identifier (the app's list has no code).
				var p = FindPromo(c, promo) ?? c.System["Promotions"].Cast<JObject>().FirstOrDefault(x => (string)x["Identifier"] == promo.Trim())
					?? throw new ApiError("This promo code is not valid.");
				// A promotion counts once per customer. The check uses the promotion's own code,
				// whichever of code or identifier was sent.
				if (c.Customer.UsedPromoCodes.Contains((string)p["PromotionCode"]))
				{
					throw new ApiError("You have already used this promo code.");
				}
				c.Customer.UsedPromoCodes.Add((string)p["PromotionCode"]);
				// Stamp changes so that promotion lists fetched later carry a new DataStamp.
				c.Customer.Stamp++;
			}
			var requested = Time(Str(data, "RequestedDateUTC"));
			var booking = _s.NewBooking(c.SystemGroup, c.Customer, data);
			booking.RequestHash = hash;
			// A missing, unreadable or past requested time becomes now. A future one is kept as
			// given, read as UTC.
			booking.RequestedUtc = requested == null || requested < DateTime.UtcNow ? DateTime.UtcNow : requested.Value;
			// With a destination the estimate comes from Fare, which may throw on a journey that
			// is too long. Without one it is the tariff's MinimumFare.
			booking.Estimate = Geo(data, "Destination") != null ? Fare(c, data, out _) : (decimal)_s.Tariff(c.SystemGroup)["MinimumFare"];
			// TrackingContacts is copied onto the booking's own list. The contacts stay in Data as
			// well, which BookingJson leaves in place.
			foreach (var contact in Prop(data, "TrackingContacts") as JArray ?? new JArray())
			{
				booking.TrackingContacts.Add(contact.DeepClone());
			}
			_s.Log($"booking {booking.Identifier} #{booking.UserBookingReference} created for customer {c.Customer.CustomerID}");
			return new JObject { ["Message"] = $"Thank you. Your booking #{booking.UserBookingReference} has been received.", ["Booking"] = BookingJson(booking, c.Customer) };
		}

		private JToken Cancel(Call c)
		{
			// Owned refuses customers who only share the fare.
			var b = Owned(c);
			// A booking can be cancelled only while it is Pending, Dispatched or Accepted.
			// PickedUp, Completed and Cancelled bookings are refused.
			if (!(b.Status is "Pending" or "Dispatched" or "Accepted"))
			{
				throw new ApiError($"Booking #{b.UserBookingReference} can no longer be cancelled.");
			}
			b.Status = "Cancelled";
			// Clearing the vehicle's BookingID frees the vehicle, so Nearby lists it again. The
			// booking itself keeps its Vehicle.
			if (b.Vehicle != null)
			{
				b.Vehicle.BookingID = null;
			}
			return new JObject { ["Message"] = $"Booking #{b.UserBookingReference} has been cancelled.", ["BookingStatus"] = StatusJson(b, c.Customer) };
		}

		private JToken RidePay(Call c)
		{
			var carNumber = Str(c.Data, "CarNumber", "VehicleNumber", "TaxiNumber");
			// The car number is trimmed and compared, ignoring case, with each vehicle's Name and
			// with its Registration, only in the caller's system group.
			var vehicle = _s.Vehicles.FirstOrDefault(v => v.SystemGroup == c.SystemGroup && (string.Equals(v.Name, carNumber?.Trim(), StringComparison.OrdinalIgnoreCase) || string.Equals(v.Registration, carNumber?.Trim(), StringComparison.OrdinalIgnoreCase)))
				?? throw new ApiError("There is no taxi with this number on duty.");
			// The card may be sent at the top level or under RidePayAccount. With neither, the
			// booking is set to Card payment with no card stored.
			var card = Obj(c.Data, "Card", "CreditCard") ?? Obj(Obj(c.Data, "RidePayAccount"), "Card", "CreditCard");
			// The vehicle's current booking, if any, decides the case. It belongs to another
			// customer: refused. It is the caller's: reused, so calling again only gives a new
			// code. There is none: a booking is made on the spot.
			var b = _s.Bookings.FirstOrDefault(x => x.Identifier == vehicle.BookingID);
			if (b != null && b.CustomerID != c.Customer.CustomerID)
			{
				throw new ApiError($"Taxi {vehicle.Name} is on another job.");
			}
			if (b == null)
			{
				// The on-the-spot booking starts at the place nearest the vehicle. It is already
				// PickedUp, so it never goes through Pending or dispatch.
				var address = Places.AddressJson(Places.Nearest(_s, c.SystemGroup, vehicle.Latitude, vehicle.Longitude));
				var data = new JObject
				{
					["Fleet"] = new JObject { ["Identifier"] = vehicle.Fleet }, ["CarType"] = new JObject { ["Identifier"] = vehicle.CarType },
					["Pickup"] = new JObject { ["Address"] = address }, ["PromoCode"] = Str(c.Data, "PromoCode")
				};
				b = _s.NewBooking(c.SystemGroup, c.Customer, data);
				b.RequestedUtc = DateTime.UtcNow;
				b.Vehicle = vehicle;
				b.Status = "PickedUp";
				// No destination is known, so the estimate is the tariff's MinimumFare.
				b.Estimate = (decimal)_s.Tariff(c.SystemGroup)["MinimumFare"];
				// The vehicle is marked busy with this booking, so the next RidePay with this car
				// number finds it.
				vehicle.BookingID = b.Identifier;
			}
			b.Data["PaymentMethod"] = "Card";
			if (card != null)
			{
				b.Data["Card"] = card.DeepClone();
			}
			// Each call draws a new four-digit code from 1000 to 9999, replacing the one shown
			// before.
			b.RCCISecurityCode = Code(4);
			// The code reaches the app in the header messages as well as in the booking's
			// RCCISecurityCode.
			c.Messages.Add($"Ride Pay is set up for taxi {vehicle.Name}. Show the driver the code {b.RCCISecurityCode}.");
			return new JObject { ["Booking"] = BookingJson(b, c.Customer) };
		}

		private JToken Estimate(Call c)
		{
			// The trip may be sent under Booking or as the data itself.
			var data = Obj(c.Data, "Booking") ?? c.Data;
			var fare = Fare(c, data, out var km);
			var currency = Currency(c);
			// Tolls are not modelled, so IncTolls and ExcTolls are the same amount. DistanceKm is
			// road km rounded to one decimal: 6.54 shows as 6.5.
			return new JObject { ["IncTolls"] = fare, ["ExcTolls"] = fare, ["CurrencySymbol"] = currency["Symbol"], ["CurrencyCode"] = currency["Code"], ["DistanceKm"] = Math.Round(km, 1) };
		}

		/// <summary>Flag fall plus a rate per road km (straight-line distance through the stops times the road factor), times the car type's factor.</summary>
		private decimal Fare(Call c, JToken booking, out double km)
		{
			// The route runs pickup, then every extra stop with a GEOLocation, then destination.
			// Stops without a location are skipped rather than refused.
			var points = new List<(double lat, double lng)?> { Geo(booking, "Pickup") ?? throw new ApiError("Please choose a pickup address.") };
			points.AddRange((Prop(booking, "ExtraStops") as JArray ?? new JArray()).Select(s => Point(Prop(Prop(s, "Address"), "GEOLocation"))).Where(p => p != null));
			points.Add(Geo(booking, "Destination") ?? throw new ApiError("Please choose a destination to get an estimate."));
			var tariff = _s.Tariff(c.SystemGroup);
			km = 0;
			// Each leg's straight-line km is scaled by RoadFactor before summing. Legs of 3 km and
			// 2 km with RoadFactor 1.3 give 6.5 km.
			for (var i = 1; i < points.Count; i++)
			{
				km += Km(points[i - 1].Value.lat, points[i - 1].Value.lng, points[i].Value.lat, points[i].Value.lng) * (double)tariff["RoadFactor"];
			}
			// The road distance is checked against MaxJourneyKms before any price is worked out,
			// and a longer trip throws the configured message.
			if (km > (double)_s.Seed["RemoteSettings"]["MaxJourneyKms"])
			{
				throw new ApiError((string)_s.Seed["RemoteSettings"]["MaxJourneyMessage"]);
			}
			// The car type is looked up by identifier across every fleet. An unknown or missing
			// one leaves the factor at 1.
			var carType = c.System["Fleets"].SelectMany(f => f["CarTypes"]).FirstOrDefault(t => (string)t["Identifier"] == Str(Prop(booking, "CarType"), "Identifier"));
			// Example: FlagFall 3, PerKm 2, 6.5 km and Factor 1.2 give (3 + 13) × 1.2 = 19.2.
			var fare = ((decimal)tariff["FlagFall"] + (decimal)tariff["PerKm"] * (decimal)km) * ((decimal?)carType?["Factor"] ?? 1m);
			// The fare is never below MinimumFare: a 4.10 fare with MinimumFare 10 returns 10.
			// Math.Round on a decimal rounds halves to even, so 2.345 becomes 2.34.
			return Math.Round(Math.Max(fare, (decimal)tariff["MinimumFare"]), 2);
		}

		private JToken RateTrip(Call c)
		{
			// Mine lets a customer who shares the fare rate the trip as well.
			var b = Mine(c);
			if (b.Status != "Completed")
			{
				throw new ApiError("Only a completed trip can be rated.");
			}
			if (b.Rating != null)
			{
				throw new ApiError("You have already rated this trip.");
			}
			// A missing or null Rating becomes 0 and is refused like any value outside 1 to 5.
			var rating = (int?)Prop(c.Data, "Rating") ?? 0;
			if (rating < 1 || rating > 5)
			{
				throw new ApiError("Please give a rating from 1 to 5.");
			}
			b.Rating = new JObject { ["Rating"] = rating, ["RatingIdentifier"] = Prop(c.Data, "RatingIdentifier")?.DeepClone(), ["Remarks"] = Str(c.Data, "Remarks", "Comments") };
			// Ratings of 4 and 5 get the compliments message; 1 to 3 get the feedback one.
			return new JObject { ["Message"] = rating >= 4 ? "Thank you! We will pass your compliments to the driver." : "Thank you for your feedback. We will look into it." };
		}

		private JToken Update(Call c)
		{
			var b = Owned(c);
			// Fields the app leaves unchanged arrive as null; Remark is the driver's note on the pickup.
			var changes = (c.Data as JObject ?? new JObject()).Properties().Where(p => p.Value.Type != JTokenType.Null && p.Name != "Identifier").ToList();
			// Pending and Dispatched bookings take any change. Accepted ones take only Tip and
			// Remark. An Accepted update with no non-null fields passes, because All on an empty
			// list is true.
			if (!(b.Status is "Pending" or "Dispatched" || b.Status == "Accepted" && changes.All(p => p.Name is "Tip" or "Remark")))
			{
				throw new ApiError($"Booking #{b.UserBookingReference} can no longer be changed.");
			}
			foreach (var p in changes)
			{
				if (p.Name == "Remark")
				{
					((JObject)b.Data["Pickup"])["Remark"] = p.Value.DeepClone();
				}
				else if (p.Name == "RequestedDateUTC")
				{
					// RequestedDateUTC follows the same rule as in Create: a missing, unreadable
					// or past time becomes now.
					var requested = Time(Str(c.Data, "RequestedDateUTC"));
					b.RequestedUtc = requested == null || requested < DateTime.UtcNow ? DateTime.UtcNow : requested.Value;
				}
				else if (!Managed.Contains(p.Name))
				{
					b.Data[p.Name] = p.Value.DeepClone();
				}
			}
			// The fare is estimated again only when the booking has a destination; otherwise the
			// earlier estimate stays.
			if (Geo(b.Data, "Destination") != null)
			{
				b.Estimate = Fare(c, b.Data, out _);
			}
			return new JObject { ["Message"] = $"Booking #{b.UserBookingReference} has been updated.", ["Booking"] = BookingJson(b, c.Customer), ["BookingStatus"] = StatusJson(b, c.Customer) };
		}

		private JToken PickedUp(Call c)
		{
			var b = Owned(c);
			// A Dispatched or Accepted booking is moved forward until it is PickedUp. A booking
			// without a vehicle gets one extra Advance before the loop.
			if (b.Status is "Dispatched" or "Accepted")
			{
				if (b.Vehicle == null)
				{
					_s.Advance(b.Identifier);
				}
				while (b.Status != "PickedUp")
				{
					_s.Advance(b.Identifier);
				}
			}
			else if (b.Status != "PickedUp")
			{
				// Pending, Completed and Cancelled bookings are refused; PickedUp returns its
				// status unchanged.
				throw new ApiError($"Booking #{b.UserBookingReference} is {b.Status}.");
			}
			return StatusJson(b, c.Customer);
		}

		private JToken SplitPayments(Call c)
		{
			var b = Owned(c);
			if (b.Status is "Completed" or "Cancelled")
			{
				throw new ApiError("The fare of a finished booking cannot be split.");
			}
			// Mobiles may arrive as a plain array of strings, as SplitPayments objects with a
			// Mobile field, or both. Blanks are dropped and repeats are kept once.
			var mobiles = (Prop(c.Data, "Mobiles") as JArray ?? new JArray()).Select(m => (string)m)
				.Concat((Prop(c.Data, "SplitPayments") as JArray ?? new JArray()).Select(s => Str(s, "Mobile")))
				.Where(m => !string.IsNullOrWhiteSpace(m)).Distinct().ToList();
			if (mobiles.Count == 0)
			{
				throw new ApiError("Please add a mobile number to split the fare with.");
			}
			// A new mobile gets an invitation; one that declined gets it again, waiting for an answer anew.
			foreach (var mobile in mobiles.Where(m => b.Splits.All(s => (string)s["Mobile"] != m || (string)s["RequestStatus"] == "Rejected")))
			{
				var split = b.Splits.FirstOrDefault(s => (string)s["Mobile"] == mobile);
				// A split that was declined keeps its token, so the link sent before works again.
				if (split == null)
				{
					split = new JObject { ["Token"] = Guid.NewGuid().ToString("N"), ["Mobile"] = mobile, ["AuthorisedAmount"] = null };
					b.Splits.Add(split);
				}
				// The earlier answer is cleared so the invitation waits for a new one.
				split["UserID"] = null;
				split["UserName"] = null;
				split["RequestStatus"] = "Unknown";
				_s.Send($"sms to {mobile}: {c.Customer.FullName} asks you to split the fare of a taxi: {_s.Seed["BaseUrl"]}/split?token={split["Token"]}");
			}
			return StatusJson(b, c.Customer);
		}

		private JToken UpdateSplit(Call c)
		{
			var token = Str(c.Data, "Token", "SplitPaymentToken");
			// The token is searched across every booking, without a system group check.
			var b = _s.Bookings.FirstOrDefault(x => x.Splits.Any(s => (string)s["Token"] == token)) ?? throw new ApiError("This split fare invitation is no longer valid.");
			var split = b.Splits.First(s => (string)s["Token"] == token);
			// The answer may be a name or a number from SplitStatuses. Unknown and unrecognised
			// values are refused.
			var status = EnumName(Prop(c.Data, "RequestStatus"), SplitStatuses);
			if (!(status is "Accepted" or "Rejected"))
			{
				throw new ApiError("Please accept or decline the invitation.");
			}
			// The owner cannot answer an invitation on their own booking.
			if (b.CustomerID == c.Customer.CustomerID)
			{
				throw new ApiError("You cannot split a fare with yourself.");
			}
			// Whoever answers last takes the split: a later answer overwrites UserID, UserName and
			// RequestStatus.
			split["RequestStatus"] = status;
			split["UserID"] = c.Customer.CustomerID;
			split["UserName"] = c.Customer.FullName;
			return new JObject { ["Message"] = status == "Accepted" ? $"You are sharing the fare of booking #{b.UserBookingReference}." : "You have declined to share the fare." };
		}

		private JToken SplitBooking(Call c)
		{
			var token = Str(c.Data, "Token", "SplitPaymentToken");
			// Any signed-in customer holding a valid token can see the booking. BookingOwner is
			// true only when they made it.
			var b = _s.Bookings.FirstOrDefault(x => x.Splits.Any(s => (string)s["Token"] == token)) ?? throw new ApiError("This split fare invitation is no longer valid.");
			return new JObject { ["Booking"] = BookingJson(b, c.Customer) };
		}

		private JToken LiveTracking(Call c)
		{
			var b = Owned(c);
			// The numbers sent join the booking's trackers (a full list sent replaces them).
			var contacts = (Prop(c.Data, "Contacts") ?? Prop(c.Data, "TrackingContacts")) as JArray ?? new JArray(b.TrackingContacts.Select(x => x.DeepClone()));
			// Mobiles not yet in the list are added with a new ID. Their PIN is the sent PIN when
			// it parses as an int, otherwise null.
			foreach (var mobile in (Prop(c.Data, "Mobiles") as JArray ?? new JArray()).Where(m => contacts.All(x => Str(x, "Mobile") != (string)m)))
			{
				contacts.Add(new JObject { ["ID"] = _s.NextId(), ["Mobile"] = mobile, ["PIN"] = int.TryParse(Str(c.Data, "PIN"), out var pin) ? (int?)pin : null });
			}
			// The booking stores copies, so later changes to contacts do not reach it.
			b.TrackingContacts = new JArray(contacts.Select(x => x.DeepClone()));
			// Every tracker on the booking gets the link again, including those who were already
			// following.
			foreach (var contact in b.TrackingContacts)
			{
				_s.Send($"sms to {Str(contact, "Mobile")}: follow the taxi of {c.Customer.FullName}: {_s.Seed["BaseUrl"]}/track/{b.Identifier}");
			}
			return new JObject { ["Message"] = b.TrackingContacts.Count == 0 ? "Nobody is following this trip." : $"{b.TrackingContacts.Count} contact(s) can follow this trip." };
		}

		private JToken PlaceById(Call c)
		{
			// The place id may be sent as PlaceID, PlaceId or Identifier.
			var place = Places.Find(_s, Str(c.Data, "PlaceID", "PlaceId", "Identifier")) ?? throw new ApiError("Place not found.");
			return new JObject { ["Address"] = Places.AddressJson(place), ["DataFields"] = place["DataFields"]?.DeepClone() ?? new JArray() };
		}

		/// <summary>
		/// History lists the caller's own bookings in this system group plus those whose fare they
		/// accepted to share, newest first.
		/// </summary>
		private JToken History(Call c) => new JArray(_s.Bookings.Where(b => b.SystemGroup == c.SystemGroup && (b.CustomerID == c.Customer.CustomerID || b.Splits.Any(s => (string)s["UserID"] == c.Customer.CustomerID && (string)s["RequestStatus"] == "Accepted")))
			.OrderByDescending(b => b.CreatedUtc).Select(b => BookingJson(b, c.Customer)));

		/// <summary>A booking the customer owns or shares, by the id segment or the Identifier in the data.</summary>
		private Booking Mine(Call c)
		{
			// The id comes from the route's id segment first. Next comes an Identifier object
			// inside Data, in IdJson's shape. Last comes a plain Identifier or BookingIdentifier
			// field.
			var id = c.Id ?? Str(Prop(c.Data, "Identifier"), "Identifier") ?? Str(c.Data, "Identifier", "BookingIdentifier");
			var b = _s.Bookings.FirstOrDefault(x => x.Identifier == id && x.SystemGroup == c.SystemGroup);
			// A booking in another group, or one neither owned nor shared, gets the same error as
			// a missing one. Any split with the caller's UserID counts, whatever its
			// RequestStatus.
			if (b == null || b.CustomerID != c.Customer.CustomerID && b.Splits.All(s => (string)s["UserID"] != c.Customer.CustomerID))
			{
				throw new ApiError("Booking not found.");
			}
			return b;
		}

		private Booking Owned(Call c)
		{
			var b = Mine(c);
			// Owned is Mine plus an ownership check, for the routes that change a booking.
			return b.CustomerID == c.Customer.CustomerID ? b : throw new ApiError("Only the person who made the booking can change it.");
		}

		/// <summary>The bookings named by a JSON array of BookingIdentifier that the customer may see.</summary>
		private IEnumerable<Booking> Listed(Call c) => (c.Data as JArray ?? new JArray())
			.Select(i => _s.Bookings.FirstOrDefault(b => b.Identifier == (Str(i, "Identifier") ?? (i as JValue)?.ToString())))
			.Where(b => b != null && (b.CustomerID == c.Customer.CustomerID || b.Splits.Any(s => (string)s["UserID"] == c.Customer.CustomerID)));

		/// <summary>
		/// IdJson gives the identifier object the app keys bookings by. Roaming is not modelled, so
		/// IsRoaming is false and URLIdentifier is null.
		/// </summary>
		private static JObject IdJson(Booking b) => new JObject
		{
			["Identifier"] = b.Identifier, ["IsRoaming"] = false, ["SystemID"] = b.SystemID, ["URLIdentifier"] = null, ["UserBookingReference"] = b.UserBookingReference
		};

		/// <summary>
		/// An Accepted booking with EtaMinutes 4 reads "Taxi X is on its way, 4 min"; an ETA of 0
		/// or less drops the minutes part. An unlisted status is shown as its own name.
		/// </summary>
		internal static string StatusText(Booking b) => b.Status switch
		{
			"Pending" => "Looking for a taxi",
			"Dispatched" => "Your booking has been sent to the taxis nearby",
			"Accepted" => $"Taxi {b.Vehicle?.Name} is on its way" + (b.EtaMinutes > 0 ? $", {b.EtaMinutes} min" : ""),
			"PickedUp" => "On board",
			"Completed" => "Trip completed",
			"Cancelled" => "Booking cancelled",
			_ => b.Status
		};

		/// <summary>
		/// The pattern combinators bind to Status, so this reads Vehicle != null &amp;&amp; Status
		/// in {Accepted, PickedUp, Completed}.
		/// </summary>
		private static bool ShowsCar(Booking b) => b.Vehicle != null && b.Status is "Accepted" or "PickedUp" or "Completed";

		/// <summary>
		/// Driver details stay null until a car is shown, and no photo is ever offered.
		/// </summary>
		private static JObject DriverJson(Booking b) => ShowsCar(b)
			? new JObject { ["DriverName"] = b.Vehicle.Driver["DriverName"], ["DriverTaxiLicenceNumber"] = b.Vehicle.Driver["DriverTaxiLicenceNumber"], ["DriverPhotoExists"] = false }
			: null;

		/// <summary>Pending and Dispatched bookings far ahead or long past show as Future or Past, with the app's own thresholds.</summary>
		private string DisplayStatus(Booking b)
		{
			// Future and Past apply only to Pending and Dispatched bookings. With
			// ConsiderAsFutureBookingSeconds 3600, a booking two hours ahead shows Future. One
			// further behind than ConsiderAsPastBookingSeconds shows Past.
			var settings = _s.Seed["RemoteSettings"];
			var ahead = (b.RequestedUtc - DateTime.UtcNow).TotalSeconds;
			return !(b.Status is "Pending" or "Dispatched") ? b.Status
				: ahead > (double)settings["ConsiderAsFutureBookingSeconds"] ? "Future"
				: -ahead > (double)settings["ConsiderAsPastBookingSeconds"] ? "Past" : b.Status;
		}

		/// <summary>
		/// BookingOwner is true when no viewer is given. DisplayStatusText reuses StatusText even
		/// when DisplayStatus is Future or Past.
		/// </summary>
		private JObject StatusJson(Booking b, Customer viewer) => new JObject
		{
			["Identifier"] = IdJson(b), ["Status"] = b.Status, ["StatusText"] = StatusText(b), ["DisplayStatus"] = DisplayStatus(b),
			["DisplayStatusText"] = StatusText(b),
			["Driver"] = DriverJson(b),
			["Vehicle"] = ShowsCar(b) ? new JObject
			{
				["Name"] = b.Vehicle.Name, ["Registration"] = b.Vehicle.Registration, ["Description"] = b.Vehicle.Description,
				["GEOLocation"] = GeoJson(b.Vehicle.Latitude, b.Vehicle.Longitude), ["VehicleETAInMinutes"] = b.EtaMinutes, ["LastContactDateUTC"] = Utc(b.Vehicle.LastContactUtc)
			} : null,
			["IsSplitPayment"] = b.Splits.Count > 0, ["SplitPayments"] = new JArray(b.Splits.Select(s => s.DeepClone())),
			["BookingOwner"] = viewer == null || viewer.CustomerID == b.CustomerID
		};

		/// <summary>The booking as the app sent it, with the server's fields; RequestedDateUTC comes before Status and BookingStatus last, as the app's setters need.</summary>
		private JObject BookingJson(Booking b, Customer viewer)
		{
			// The stored request is cloned so the reply never changes the booking's Data.
			var o = (JObject)b.Data.DeepClone();
			// Removing Managed keys first matters twice. It keeps values the app sent out of the
			// reply, and it lets the assignments below append their keys in order: setting a key
			// that already exists would keep its old position in the JObject.
			foreach (var name in Managed)
			{
				o.Remove(name);
			}
			var currency = (JObject)_s.System(b.SystemGroup)["Currency"];
			o["Identifier"] = IdJson(b);
			o["RequestedDateUTC"] = Utc(b.RequestedUtc);
			o["CreatedDateUTC"] = Utc(b.CreatedUtc);
			o["CurrencySymbol"] = currency["Symbol"];
			o["CurrencyCode"] = currency["Code"];
			// A missing or null Price becomes an object carrying only the server's estimate, with
			// Type None.
			if (o["Price"] == null || o["Price"].Type == JTokenType.Null)
			{
				o["Price"] = new JObject { ["Amount"] = null, ["Estimate"] = b.Estimate, ["Type"] = "None" };
			}
			o["RCCISecurityCode"] = b.RCCISecurityCode;
			o["Driver"] = DriverJson(b);
			o["VehicleDescription"] = ShowsCar(b) ? b.Vehicle.Description : null;
			o["VehicleRegistration"] = ShowsCar(b) ? b.Vehicle.Registration : null;
			o["VehicleETAInMinutes"] = ShowsCar(b) ? b.EtaMinutes : null;
			o["DriverRatingSubmitted"] = b.Rating != null;
			o["BookingOwner"] = viewer == null || viewer.CustomerID == b.CustomerID;
			o["IsSplitPayment"] = b.Splits.Count > 0;
			// Splits and TrackingContacts are sent as JSON text, not as arrays.
			o["SplitPaymentsJson"] = JsonConvert.SerializeObject(b.Splits);
			o["TrackingContactsJson"] = b.TrackingContacts.ToString(Formatting.None);
			// CompletedDateUTC and BookingFare appear only once the booking has a completion time.
			if (b.CompletedUtc != null)
			{
				o["CompletedDateUTC"] = Utc(b.CompletedUtc.Value);
				o["BookingFare"] = new JObject { ["Amount"] = b.Fare, ["CurrencySymbol"] = currency["Symbol"], ["CurrencyCode"] = currency["Code"] };
			}
			// Status, StatusText and BookingStatus are written last, so they come last in the
			// serialized object.
			o["Status"] = b.Status;
			o["StatusText"] = StatusText(b);
			o["BookingStatus"] = StatusJson(b, viewer);
			return o;
		}

		// ---- CreditCard ------------------------------------------------------------------------

		private JToken Cards(Call c, string message) => new JObject { ["Message"] = message, ["RegisteredCards"] = new JArray(c.Customer.Cards.Select(x => x.DeepClone())) };

		private JToken AddCard(Call c)
		{
			// The card may be nested under any of four names or sent as the data itself.
			var d = Obj(c.Data, "Card", "CreditCard", "RegisteredCard", "CreditCardRegistration") ?? c.Data as JObject;
			// A top-level Token wins over one inside the card. A blank token means the gateway
			// refused the card.
			var token = Str(c.Data, "Token") ?? Str(d, "Token", "CardToken", "ProviderToken");
			if (string.IsNullOrWhiteSpace(token))
			{
				throw new ApiError("The card was not accepted by the payment gateway.");
			}
			// A token the customer already holds returns the card list unchanged, with no message
			// and no new card.
			if (c.Customer.Cards.Any(x => (string)x["Token"] == token))
			{
				return Cards(c, null);
			}
			// A token known to the gateway fills in the masked number and expiry the app did not
			// send. An unknown token leaves those fields null.
			_s.GatewayTokens.TryGetValue(token, out var kept);
			var gateway = Gateway();
			// A customer's first card is always made the default. Later cards become default only
			// when IsDefault is true.
			var isDefault = c.Customer.Cards.Count == 0 || ((bool?)Prop(d, "IsDefault") ?? false);
			var card = new JObject
			{
				["Identifier"] = _s.NextId(), ["CardName"] = Str(d, "CardName", "NameOnCard") ?? "Card", ["IsDefault"] = isDefault,
				["ProviderIdentifier"] = Str(d, "ProviderIdentifier") ?? (string)gateway["Identifier"], ["ProviderGlobalIdentifier"] = Str(d, "ProviderGlobalIdentifier") ?? (string)gateway["GlobalIdentifier"],
				["MaskedCardNumber"] = Str(d, "MaskedCardNumber", "MaskedNumber") ?? (string)kept?["MaskedCardNumber"],
				["ExpiryMonth"] = Str(d, "ExpiryMonth") ?? (string)kept?["ExpiryMonth"], ["ExpiryYear"] = Str(d, "ExpiryYear") ?? (string)kept?["ExpiryYear"],
				["Token"] = token
			};
			if (isDefault)
			{
				// The other cards lose their default flag before the new one is added, so one card
				// at most is default.
				c.Customer.Cards.ForEach(x => x["IsDefault"] = false);
			}
			c.Customer.Cards.Add(card);
			// The card list itself is not data-stamped; Stamp still changes, and DS replies read
			// it.
			c.Customer.Stamp++;
			return Cards(c, $"Card {card["MaskedCardNumber"]} has been added.");
		}

		private JObject CardOf(Call c)
		{
			// The card id may be sent at the top level or inside a Card or CreditCard object.
			var id = Str(c.Data, "Identifier", "CardIdentifier") ?? Str(Obj(c.Data, "Card", "CreditCard"), "Identifier");
			return c.Customer.Cards.FirstOrDefault(x => (string)x["Identifier"] == id) ?? throw new ApiError("Card not found.");
		}

		private JToken RemoveCard(Call c)
		{
			var card = CardOf(c);
			c.Customer.Cards.Remove(card);
			// When the removed card was the default and others remain, the first remaining card
			// becomes default. Removing the only card leaves no default.
			if ((bool)card["IsDefault"] && c.Customer.Cards.Count > 0)
			{
				c.Customer.Cards[0]["IsDefault"] = true;
			}
			c.Customer.Stamp++;
			return Cards(c, "The card has been removed.");
		}

		private JToken UpdateCard(Call c)
		{
			var card = CardOf(c);
			var d = Obj(c.Data, "Card", "CreditCard") ?? c.Data;
			// Only the name and the default flag can change. A missing CardName keeps the old one.
			card["CardName"] = Str(d, "CardName") ?? (string)card["CardName"];
			if ((bool?)Prop(d, "IsDefault") == true)
			{
				// Reference comparison marks exactly this card as default and clears every other.
				// Sending IsDefault false changes nothing.
				c.Customer.Cards.ForEach(x => x["IsDefault"] = x == card);
			}
			c.Customer.Stamp++;
			return Cards(c, "The card has been updated.");
		}

		// ---- Customer --------------------------------------------------------------------------

		private JToken AcceptTerms(Call c)
		{
			// The stamp sent is stored; without one, the seed's current terms stamp is used.
			c.Customer.AcceptedTermsStamp = Str(c.Data, "DataStamp") ?? (string)_s.Seed["AppConfiguration"]["TermsAndConditions"]["DataStamp"];
			return new JObject();
		}

		private JToken SaveFavourite(Call c, bool add)
		{
			// The favourite may arrive under four names or as the data itself. It is cloned, so
			// the stored copy is separate from the request.
			var fav = (JObject)(Obj(c.Data, "Favourite", "Favorite", "FavoriteLocation", "Location") ?? c.Data as JObject ?? new JObject()).DeepClone();
			var name = Str(fav, "Name")?.Trim();
			var id = Str(fav, "Identifier");
			// Updating needs an existing Identifier and fails before any other check. Adding
			// ignores any Identifier that was sent.
			var old = add ? null : c.Customer.Favourites.FirstOrDefault(f => (string)f["Identifier"] == id) ?? throw new ApiError("Favourite not found.");
			if (string.IsNullOrWhiteSpace(name))
			{
				throw new ApiError("Please give the favourite a name.");
			}
			// Names are unique per customer, ignoring case and the trimmed spaces. The favourite
			// being updated does not clash with itself.
			if (c.Customer.Favourites.Any(f => f != old && string.Equals((string)f["Name"], name, StringComparison.OrdinalIgnoreCase)))
			{
				throw new ApiError($"You already have a favourite called {name}.");
			}
			// The favourite must carry an Address with a GEOLocation.
			if (Point(Prop(Prop(fav, "Address"), "GEOLocation")) == null)
			{
				throw new ApiError("Please choose an address for the favourite.");
			}
			// Adding draws a new id. Updating keeps the old one, whatever the body held.
			fav["Identifier"] = add ? _s.NextId() : id;
			fav["Name"] = name;
			if (add)
			{
				c.Customer.Favourites.Add(fav);
			}
			else
			{
				// An update replaces the entry where it stood, so the list keeps its order.
				c.Customer.Favourites[c.Customer.Favourites.IndexOf(old)] = fav;
			}
			c.Customer.Stamp++;
			return new JObject { ["Message"] = add ? $"{name} has been added to your favourites." : $"{name} has been updated.", ["Favourites"] = DS(new JArray(c.Customer.Favourites), c.Customer.Stamp) };
		}

		private JToken DeleteFavourite(Call c)
		{
			// The id may be sent at the top level or inside a Favourite or Favorite object.
			var id = Str(c.Data, "Identifier", "FavouriteIdentifier") ?? Str(Obj(c.Data, "Favourite", "Favorite"), "Identifier");
			var fav = c.Customer.Favourites.FirstOrDefault(f => (string)f["Identifier"] == id) ?? throw new ApiError("Favourite not found.");
			c.Customer.Favourites.Remove(fav);
			c.Customer.Stamp++;
			return new JObject { ["Message"] = $"{fav["Name"]} has been removed from your favourites.", ["Favourites"] = DS(new JArray(c.Customer.Favourites), c.Customer.Stamp) };
		}

		private JToken ChangeDetails(Call c)
		{
			// The details may be nested under three names or sent as the data itself.
			var d = Obj(c.Data, "Customer", "CustomerDetails", "CustomerDetailsMain") ?? c.Data;
			var email = Str(d, "Email");
			// Changing only the case of one's own address is allowed. An address held by another
			// customer in the group is refused.
			if (email != null && !string.Equals(email, c.Customer.Email, StringComparison.OrdinalIgnoreCase) && ByEmail(c.SystemGroup, email) != null)
			{
				throw new ApiError("Another account uses this email address.");
			}
			// A FirstName that is present but blank is refused. One that is absent keeps the
			// stored name.
			if (Prop(d, "FirstName") != null && string.IsNullOrWhiteSpace(Str(d, "FirstName")))
			{
				throw new ApiError("Please enter your first name.");
			}
			// Each field left out keeps its old value, so these fields cannot be cleared to null
			// through this route.
			c.Customer.Email = email ?? c.Customer.Email;
			c.Customer.FirstName = Str(d, "FirstName") ?? c.Customer.FirstName;
			c.Customer.MiddleName = Str(d, "MiddleName") ?? c.Customer.MiddleName;
			c.Customer.LastName = Str(d, "LastName") ?? c.Customer.LastName;
			c.Customer.ContactNumber = Str(d, "ContactNumber") ?? c.Customer.ContactNumber;
			c.Customer.Mobile = Str(d, "Mobile") ?? c.Customer.Mobile;
			// Only keys the customer's Settings already have are overwritten; unknown setting
			// names are ignored.
			if (Obj(c.Data, "Settings", "CustomerSettings") is JObject settings)
			{
				foreach (var p in settings.Properties().Where(p => c.Customer.Settings[p.Name] != null))
				{
					c.Customer.Settings[p.Name] = p.Value.DeepClone();
				}
			}
			return new JObject { ["Customer"] = CustomerJson(c.Customer), ["Message"] = "Your details have been updated." };
		}

		private JToken ChangeDefaults(Call c)
		{
			// The defaults may arrive under three names, as the data itself, or not at all. With
			// none, FleetID is missing and the fleet check below refuses the call.
			var d = Obj(c.Data, "Defaults", "BookingDefaults", "CustomerBookingDefaults") ?? c.Data as JObject ?? new JObject();
			// FleetID must name a fleet of this system.
			var fleet = c.System["Fleets"].FirstOrDefault(f => (string)f["Identifier"] == Str(d, "FleetID")) ?? throw new ApiError("Please choose a fleet.");
			// The car type sent, or the fleet's default when none is sent, must belong to that
			// fleet.
			if (fleet["CarTypes"].All(t => (string)t["Identifier"] != (Str(d, "CarTypeID") ?? (string)fleet["DefaultCarType"])))
			{
				throw new ApiError($"{fleet["Name"]} has no such car type.");
			}
			// Every field sent is stored, including ones the server does not read itself.
			foreach (var p in d.Properties())
			{
				c.Customer.Defaults[p.Name] = p.Value.DeepClone();
			}
			// CarTypeID is always filled, so later bookings without a car type get a valid one.
			c.Customer.Defaults["CarTypeID"] = Str(d, "CarTypeID") ?? (string)fleet["DefaultCarType"];
			return new JObject { ["Defaults"] = c.Customer.Defaults.DeepClone(), ["Message"] = "Your booking defaults have been saved." };
		}

		private JToken DeleteProfile(Call c)
		{
			// Open-auth customers are deleted without a password check.
			if (!c.Customer.IsOpenAuthCustomer && c.Customer.Password != Str(c.Data, "Password"))
			{
				// The app shows the header's messages when a deletion is refused.
				c.Messages.Add("The password is not correct.");
				throw new ApiError("The password is not correct.");
			}
			// The customer and all of their sessions are removed, so their token stops working at
			// once. Their bookings stay in ServerState as they are.
			_s.Customers.Remove(c.Customer);
			foreach (var token in _s.Sessions.Where(s => s.Value.CustomerID == c.Customer.CustomerID).Select(s => s.Key).ToList())
			{
				_s.Sessions.Remove(token);
			}
			return new JObject { ["Message"] = "Your profile has been deleted." };
		}

		private JToken RateApp(Call c)
		{
			// RateApp stores the app rating as sent, without checking its range; a second rating
			// replaces the first.
			c.Customer.AppRating = new JObject { ["Rating"] = Prop(c.Data, "Rating")?.DeepClone(), ["Comments"] = Str(c.Data, "Comments", "Comment", "Remarks"), ["DateUTC"] = Utc(DateTime.UtcNow) };
			return new JObject { ["Message"] = "Thank you for rating the app." };
		}

		private JToken AddContacts(Call c)
		{
			// The app keeps a PIN as a number, so a PIN that starts with 0 comes with fewer digits.
			if (!int.TryParse(Str(c.Data, "PIN", "Pin"), NumberStyles.None, CultureInfo.InvariantCulture, out var pin) || pin > 9999)
			{
				throw new ApiError("Please enter a PIN of 4 digits.");
			}
			// Mobiles may come from a Mobiles or MobileNumbers array, from Contacts objects, or
			// from a single Mobile field. Blanks are dropped and repeats are kept once.
			var mobiles = (Prop(c.Data, "Mobiles") as JArray ?? Prop(c.Data, "MobileNumbers") as JArray ?? new JArray()).Select(m => (string)m)
				.Concat((Prop(c.Data, "Contacts") as JArray ?? new JArray()).Select(x => Str(x, "Mobile")))
				.Append(Str(c.Data, "Mobile")).Where(m => !string.IsNullOrWhiteSpace(m)).Distinct().ToList();
			if (mobiles.Count == 0)
			{
				throw new ApiError("Please choose a contact with a mobile number.");
			}
			// Numbers that are already contacts are skipped and keep their old PIN; only new ones
			// get an SMS.
			foreach (var mobile in mobiles.Where(m => c.Customer.Contacts.All(x => (string)x["Mobile"] != m)))
			{
				c.Customer.Contacts.Add(new JObject { ["ID"] = _s.NextId(), ["Mobile"] = mobile, ["PIN"] = pin });
				_s.Send($"sms to {mobile}: {c.Customer.FullName} has added you to follow their taxi trips");
			}
			// Stamp changes even when every number was already a contact.
			c.Customer.Stamp++;
			// The count in the message is of the numbers sent, not of those newly added.
			return new JObject { ["Message"] = $"{mobiles.Count} contact(s) can now follow your trips.", ["Contacts"] = DS(new JArray(c.Customer.Contacts), c.Customer.Stamp) };
		}

		private JObject Contact(Call c)
		{
			var id = Str(c.Data, "ID", "Identifier");
			var mobile = Str(c.Data, "Mobile");
			// When an ID is sent, only the ID is matched; otherwise the contact is found by
			// Mobile.
			return c.Customer.Contacts.FirstOrDefault(x => id != null ? (string)x["ID"] == id : (string)x["Mobile"] == mobile) ?? throw new ApiError("Contact not found.");
		}

		private JToken RemoveContact(Call c)
		{
			var contact = Contact(c);
			// The PIN is compared as a number, so "0123" and "123" both match a stored 123.
			if (!int.TryParse(Str(c.Data, "PIN", "Pin"), NumberStyles.None, CultureInfo.InvariantCulture, out var pin) || (int)contact["PIN"] != pin)
			{
				throw new ApiError("The PIN is not correct.");
			}
			c.Customer.Contacts.Remove(contact);
			c.Customer.Stamp++;
			return new JObject { ["Message"] = $"{contact["Mobile"]} can no longer follow your trips.", ["Contacts"] = DS(new JArray(c.Customer.Contacts), c.Customer.Stamp) };
		}

		private JToken ForgotPin(Call c)
		{
			var contact = Contact(c);
			// The stored PIN is sent back as a number, without leading zeros.
			_s.Send($"sms to {contact["Mobile"]}: the PIN for following {c.Customer.FullName} is {contact["PIN"]}");
			return new JObject { ["Message"] = $"The PIN has been sent to {contact["Mobile"]}." };
		}

		// ---- CustomerApp -----------------------------------------------------------------------

		private JToken AppConfiguration(Call c)
		{
			// The seed's configuration is cloned so that merging never changes it.
			var config = (JObject)_s.Seed["AppConfiguration"].DeepClone();
			if (c.System["AppConfiguration"] is JObject own)
			{
				// With Merge's default settings, the system's values override the seed's, arrays
				// are appended, and null values from the system are ignored.
				config.Merge(own);
			}
			return config;
		}

		/// <summary>
		/// HostDetails points the home and roaming URLs at the same base URL; compression is off
		/// for both.
		/// </summary>
		private JObject HostDetails(Call c) => new JObject
		{
			["HomeURL"] = _s.Seed["BaseUrl"], ["RoamingURL"] = _s.Seed["BaseUrl"], ["HomeCompressionEnabled"] = false, ["RoamingCompressionEnabled"] = false,
			["HomeSystemID"] = c.System["SystemID"], ["SystemGroup"] = c.SystemGroup
		};

		private JToken Service(Call c)
		{
			// The location may be sent under three names. Without one, the area counts as not
			// serviced.
			var at = Point(Prop(c.Data, "PickupLocation") ?? Prop(c.Data, "Location") ?? Prop(c.Data, "GEOLocation"));
			var serviced = at != null && Inside((JArray)c.System["Boundary"], at.Value.lat, at.Value.lng);
			// HostDetails is built as a JObject, so the fields below add to it.
			var o = (JObject)HostDetails(c);
			o["HomeSystemCityName"] = c.System["City"];
			o["IsRoaming"] = false;
			o["IsServiced"] = serviced;
			o["ServiceFailureMessage"] = serviced ? null : $"Sorry, {c.System["Name"]} does not serve this area.";
			o["FixedPriceEnabled"] = false;
			o["ServiceSettings"] = DS(new JObject { ["BookingDestinationOptional"] = true, ["EstimateFareEnabled"] = true }, 1);
			o["PaymentGateways"] = DS(new JArray(Gateway()), 1);
			o["DefaultPaymentGateway"] = Gateway();
			// A fleet without its own Boundary is always listed. A fleet with one is listed only
			// when the point is serviced and inside that boundary. The serviced test comes first,
			// so at.Value is never read when at is null.
			o["FleetSettings"] = DS(new JArray(c.System["Fleets"].Where(f => f["Boundary"] == null || serviced && Inside((JArray)f["Boundary"], at.Value.lat, at.Value.lng)).Select(f => new JObject
			{
				["Name"] = f["Name"], ["Identifier"] = f["Identifier"], ["PreferredServiceEnabled"] = f["PreferredServiceEnabled"],
				["PreferredServiceMessage"] = f["PreferredServiceMessage"], ["PreferredServiceMinimumFare"] = f["PreferredServiceMinimumFare"],
				["FixedPriceBidEnabled"] = false, ["FixedPriceBidRange"] = null, ["PaymentMethods"] = f["PaymentMethods"].DeepClone(),
				["DefaultPaymentMethod"] = f["DefaultPaymentMethod"], ["TipsEnabled"] = f["TipsEnabled"],
				["CarTypeIdentifiers"] = new JArray(f["CarTypes"].Select(t => t["Identifier"])),
				["BookingPaymentFacilities"] = new JArray(f["PaymentMethods"].Select(m => new JObject { ["PaymentFacility"] = m, ["Label"] = m })),
				["OutloadTargetSelectionEnabled"] = false
			})), 1);
			// Each boundary pair is read with its first value as latitude and its second as
			// longitude, the same order Inside is given.
			o["ServiceAreaBoundaries"] = DS(new JArray(c.System["Boundary"].Select(p => GeoJson((double)p[0], (double)p[1]))), 1);
			o["RoamingSystemBoundaries"] = DS(new JArray(), 1);
			// Fixed items such as tips, disclaimers and settings carry stamp 1, and DS marks them
			// out of sync, so the app takes them every time.
			o["Tips"] = DS(c.System["Tips"].DeepClone(), 1);
			o["FareEstimateMeteredDisclaimer"] = DS("The estimate is based on the usual route; the meter fare applies.", 1);
			o["FareEstimateFixedPriceDisclaimer"] = DS("A fixed price is agreed before the trip.", 1);
			return o;
		}

		private JToken Nearby(Call c)
		{
			// The location may be sent under three names; Nearby is refused without one.
			var at = Point(Prop(c.Data, "Location") ?? Prop(c.Data, "GEOLocation") ?? Prop(c.Data, "PickupLocation")) ?? throw new ApiError("No location was sent.");
			var fleet = Str(Prop(c.Data, "Fleet"), "Identifier") ?? Str(c.Data, "FleetID");
			var carType = Str(Prop(c.Data, "CarType"), "Identifier") ?? Str(c.Data, "CarTypeID");
			var tariff = _s.Tariff(c.SystemGroup);
			// Only free vehicles (BookingID null) in the group are listed, filtered by fleet and
			// car type when those are sent; car type "-1" means any. Vehicles 15 road km away or
			// more are dropped.
			var vehicles = _s.Vehicles.Where(v => v.SystemGroup == c.SystemGroup && v.BookingID == null && (fleet == null || v.Fleet == fleet) && (carType == null || carType == "-1" || v.CarType == carType))
				.Select(v => (v, km: Km(at.lat, at.lng, v.Latitude, v.Longitude) * (double)tariff["RoadFactor"])).Where(x => x.km < 15).OrderBy(x => x.km)
				.Select(x => new JObject
				{
					["Name"] = x.v.Name, ["Registration"] = x.v.Registration, ["Description"] = x.v.Description, ["GEOLocation"] = GeoJson(x.v.Latitude, x.v.Longitude),
					["VehicleETAInMinutes"] = Math.Max(1, Math.Ceiling(x.km / (double)tariff["KmPerHour"] * 60)), ["LastContactDateUTC"] = Utc(x.v.LastContactUtc)
				}).ToList();
			// ETA is the nearest vehicle's minutes, or -1 when none is near.
			return new JObject { ["Vehicles"] = new JArray(vehicles), ["ETA"] = vehicles.Count > 0 ? (int)(double)vehicles[0]["VehicleETAInMinutes"] : -1 };
		}

		private JToken Providers(Call c)
		{
			// The local function builds one provider entry from a system group's JSON.
			JObject provider(string sg) => new JObject
			{
				["SystemID"] = _s.System(sg)["SystemID"], ["SystemGroup"] = sg, ["Name"] = _s.System(sg)["Name"], ["City"] = _s.System(sg)["City"],
				["Phone"] = _s.System(sg)["TaxiCompany"]["Phone"], ["URL"] = _s.Seed["BaseUrl"]
			};
			// The caller's group is the home provider, and every other group is listed as roaming.
			return new JObject { ["HomeServiceProviders"] = new JArray(provider(c.SystemGroup)), ["RoamingServiceProviders"] = new JArray(_s.SystemGroups.Where(sg => sg != c.SystemGroup).Select(provider)) };
		}

		private JToken AddressLookup(Call c)
		{
			var near = Point(Prop(c.Data, "Location") ?? Prop(c.Data, "GEOLocation"));
			// The search text may be sent under three names, with an optional point to search
			// near.
			return new JObject { ["Addresses"] = new JArray(Places.Search(_s, c.SystemGroup, Str(c.Data, "SearchText", "Text", "Address"), near).Select(Places.AddressJson)) };
		}

		private JToken ReverseLookup(Call c)
		{
			// Only GeoLocation or Location is read here, unlike the three names the other location
			// routes accept.
			var at = Point(Prop(c.Data, "GeoLocation") ?? Prop(c.Data, "Location")) ?? throw new ApiError("No location was sent.");
			return new JObject { ["Address"] = Places.AddressJson(Places.At(_s, c.SystemGroup, at.lat, at.lng)) };
		}

		private JToken AppLog(Call c)
		{
			// AppLog writes the line to the server's own message list, not to the call's messages,
			// so nothing comes back to the app. "-" stands for a call without a session.
			var line = $"app log ({c.Customer?.CustomerID ?? "-"}, {Prop(c.Data, "LogType")}{(Str(c.Data, "BookingIdentifier") is string b ? ", booking " + b : "")}): {Str(c.Data, "Message")}";
			_s.Messages.Add(line);
			return new JObject();
		}

		/// <summary>
		/// Every field of the payment gateway comes from the seed; IsActive is always true.
		/// </summary>
		private JObject Gateway() => new JObject
		{
			["Identifier"] = _s.Seed["PaymentGateway"]["Identifier"], ["GlobalIdentifier"] = _s.Seed["PaymentGateway"]["GlobalIdentifier"], ["IsActive"] = true,
			["Name"] = _s.Seed["PaymentGateway"]["Name"], ["URL"] = _s.Seed["PaymentGateway"]["Url"], ["UserName"] = _s.Seed["PaymentGateway"]["UserName"],
			["Password"] = _s.Seed["PaymentGateway"]["Password"], ["MerchantNumber"] = _s.Seed["PaymentGateway"]["MerchantNumber"]
		};

		// ---- PromotionCode ---------------------------------------------------------------------

		private IEnumerable<JObject> Promotions(Call c) => c.System["Promotions"].Cast<JObject>().Where(p => !c.Customer.UsedPromoCodes.Contains((string)p["PromotionCode"]));

		/// <summary>
		/// Codes compare trimmed and ignoring case, so " welcome " finds WELCOME.
		/// </summary>
		private JObject FindPromo(Call c, string code) => c.System["Promotions"].Cast<JObject>().FirstOrDefault(p => string.Equals((string)p["PromotionCode"], code?.Trim(), StringComparison.OrdinalIgnoreCase));

		/// <summary>
		/// PromoJson gives the four promotion fields the app lists.
		/// </summary>
		private static JObject PromoJson(JObject p) => new JObject { ["Identifier"] = p["Identifier"], ["Title"] = p["Title"], ["SubTitleTitle"] = p["SubTitleTitle"], ["PromotionCode"] = p["PromotionCode"] };

		private void RegisterPromo(Call c, Customer customer, string code)
		{
			// Called from registration and first open-auth sign-in. A blank code does nothing.
			if (string.IsNullOrWhiteSpace(code))
			{
				return;
			}
			// A known code is added to the offered PromoCodes, not to UsedPromoCodes. It stays
			// usable once, in Create.
			if (FindPromo(c, code) is JObject p && !customer.PromoCodes.Contains((string)p["PromotionCode"]))
			{
				customer.PromoCodes.Add((string)p["PromotionCode"]);
				customer.Stamp++;
				c.Messages.Add($"Promo code {p["PromotionCode"]} has been added: {p["Title"]}.");
			}
			else if (FindPromo(c, code) == null)
			{
				// An unknown code only adds a header message, so the sign-up still succeeds. A
				// known code the customer already holds adds nothing.
				c.Messages.Add($"The promo code {code} is not valid.");
			}
		}

		private JToken VerifyPromo(Call c)
		{
			// A valid code that has not been used is added to the customer's offered codes if
			// missing. Checking it again returns the same message with no change.
			var p = FindPromo(c, Str(c.Data, "PromoCode")) ?? throw new ApiError("This promo code is not valid.");
			if (c.Customer.UsedPromoCodes.Contains((string)p["PromotionCode"]))
			{
				throw new ApiError("You have already used this promo code.");
			}
			if (!c.Customer.PromoCodes.Contains((string)p["PromotionCode"]))
			{
				c.Customer.PromoCodes.Add((string)p["PromotionCode"]);
				c.Customer.Stamp++;
			}
			return new JObject { ["Message"] = $"{p["PromotionCode"]}: {p["Title"]}." };
		}

		// ---- Registration ----------------------------------------------------------------------

		private JToken Register(Call c)
		{
			// The customer fields may be nested under Customer; the password is taken from the top
			// level first.
			var d = Obj(c.Data, "Customer") ?? c.Data;
			var email = Str(d, "Email", "EmailAddress")?.Trim();
			var password = Str(c.Data, "Password") ?? Str(d, "Password");
			var oAuthUserId = Str(d, "OAuthProviderUserID");
			// The email check is minimal: "a@b" passes, while "@b", "a@" and text without @ are
			// refused.
			if (string.IsNullOrWhiteSpace(email) || !email.Contains('@') || email.EndsWith("@") || email.StartsWith("@"))
			{
				throw new ApiError("Please enter a valid email address.");
			}
			if (string.IsNullOrWhiteSpace(Str(d, "FirstName")))
			{
				throw new ApiError("Please enter your first name.");
			}
			// A password of six characters or more is needed only without an OAuthProviderUserID.
			if (oAuthUserId == null && (string.IsNullOrWhiteSpace(password) || password.Length < 6))
			{
				throw new ApiError("The password must have at least 6 characters.");
			}
			// A verified customer with this email blocks the sign-up. An unverified one is removed
			// and replaced by this registration.
			var existing = ByEmail(c.SystemGroup, email);
			if (existing != null && existing.IsVerified)
			{
				throw new ApiError("An account with this email address already exists.");
			}
			if (existing != null)
			{
				_s.Customers.Remove(existing);
			}
			var customer = _s.NewCustomer(c.SystemGroup, email, password);
			customer.FirstName = Str(d, "FirstName");
			customer.MiddleName = Str(d, "MiddleName");
			customer.LastName = Str(d, "LastName");
			// ContactNumber and Mobile each fall back on the other when only one is sent.
			customer.ContactNumber = Str(d, "ContactNumber") ?? Str(d, "Mobile");
			customer.Mobile = Str(d, "Mobile") ?? customer.ContactNumber;
			if (oAuthUserId != null)
			{
				// A sign-up with a Facebook (open-auth) identity logs in through OpenAuthLogin, not with a password.
				customer.Password = null;
				customer.IsOpenAuthCustomer = true;
				customer.OAuthProviderUserID = oAuthUserId;
				customer.OAuthProviderType = Prop(d, "OAuthProviderType")?.DeepClone();
				customer.ProfileImage = Str(d, "ProfileImage");
			}
			// The code has four digits from 1000 to 9999, and ResendVerification sends the same
			// code again.
			customer.VerificationCode = Code(4);
			RegisterPromo(c, customer, Str(c.Data, "PromoCode"));
			_s.Send($"email to {email}: your verification code is {customer.VerificationCode}");
			// The verification notice is inserted first, ahead of any promo message RegisterPromo
			// added.
			c.Messages.Insert(0, $"We have sent a verification code to {email}.");
			// The new customer gets a session straight away, before verifying.
			var reply = LoginReply(c, customer);
			reply["IsVerificationTextEnabled"] = true;
			reply["TaxiCompany"] = c.System["TaxiCompany"].DeepClone();
			reply["DefaultPaymentGatewaySettings"] = Gateway();
			// The payment methods offered are those of the system's first fleet.
			reply["PaymentMethods"] = c.System["Fleets"][0]["PaymentMethods"].DeepClone();
			return reply;
		}

		private Customer Registering(Call c)
		{
			// Only a registration not yet verified can be found here. The three routes that use
			// this helper refuse verified customers.
			var customer = ByEmail(c.SystemGroup, Str(c.Data, "Email", "EmailAddress")) ?? throw new ApiError("There is no registration for this email address.");
			return customer.IsVerified ? throw new ApiError("This account is already verified.") : customer;
		}

		private JToken ResendVerification(Call c)
		{
			var customer = Registering(c);
			_s.Send($"email to {customer.Email}: your verification code is {customer.VerificationCode}");
			return new JObject { ["Message"] = $"We have sent the verification code to {customer.Email} again." };
		}

		private JToken VerifyCustomer(Call c)
		{
			var customer = Registering(c);
			// The code sent is trimmed before comparing. A missing code never matches.
			if (customer.VerificationCode != Str(c.Data, "EnteredVerificationText", "VerificationCode", "Code")?.Trim())
			{
				throw new ApiError("The verification code is not correct.");
			}
			customer.IsVerified = customer.IsEmailVerified = true;
			// The code is cleared once the customer is verified.
			customer.VerificationCode = null;
			return new JObject { ["Message"] = "Thank you, your account is verified.", ["Customer"] = CustomerJson(customer) };
		}

		private JToken CancelRegistration(Call c)
		{
			var customer = Registering(c);
			// A UserID or CustomerID that is sent must match the registration; with none, the
			// email alone decides.
			var userId = Str(c.Data, "UserID", "CustomerID");
			if (userId != null && userId != customer.CustomerID)
			{
				throw new ApiError("There is no registration for this email address.");
			}
			// The registration and all of its sessions are removed together.
			_s.Customers.Remove(customer);
			foreach (var token in _s.Sessions.Where(s => s.Value.CustomerID == customer.CustomerID).Select(s => s.Key).ToList())
			{
				_s.Sessions.Remove(token);
			}
			return new JObject { ["Cancelled"] = true };
		}

		// ---- helpers ---------------------------------------------------------------------------

		private Customer ByEmail(string sg, string email) =>
			string.IsNullOrWhiteSpace(email) ? null : _s.Customers.FirstOrDefault(x => x.SystemGroup == sg && string.Equals(x.Email, email.Trim(), StringComparison.OrdinalIgnoreCase));

		/// <summary>
		/// CreditCardCustomerID repeats CustomerID. Settings is cloned so the reply cannot change
		/// the stored settings.
		/// </summary>
		private static JObject CustomerJson(Customer c) => new JObject
		{
			["CustomerID"] = c.CustomerID, ["Email"] = c.Email, ["FirstName"] = c.FirstName, ["MiddleName"] = c.MiddleName, ["LastName"] = c.LastName,
			["ContactNumber"] = c.ContactNumber, ["Mobile"] = c.Mobile, ["IsVerified"] = c.IsVerified, ["IsOpenAuthCustomer"] = c.IsOpenAuthCustomer,
			["OAuthProviderType"] = c.OAuthProviderType?.DeepClone(), ["OAuthProviderUserID"] = c.OAuthProviderUserID, ["ProfileImage"] = c.ProfileImage,
			["IsEmailVerified"] = c.IsEmailVerified, ["CreditCardCustomerID"] = c.CustomerID, ["RevalidateAccount"] = c.RevalidateAccount, ["Settings"] = c.Settings.DeepClone()
		};

		private JObject Currency(Call c) => (JObject)c.System["Currency"];

		/// <summary>A data-stamped reply: always out of sync, so the app takes the data.</summary>
		private static JObject DS(JToken data, int stamp) => new JObject { ["Data"] = data, ["DataStamp"] = stamp.ToString(CultureInfo.InvariantCulture), ["InSync"] = "No" };

		/// <summary>An enum the app sent, by name or by number (its declaration order in the app).</summary>
		private static string EnumName(JToken t, string[] order)
		{
			// Null and JSON null both give null.
			if (t == null || t.Type == JTokenType.Null)
			{
				return null;
			}
			// A number in range gives its name from the order. One out of range gives its digits
			// as text, so 7 becomes "7".
			if (t.Type == JTokenType.Integer)
			{
				var i = (int)t;
				return i >= 0 && i < order.Length ? order[i] : i.ToString(CultureInfo.InvariantCulture);
			}
			// Names match ignoring case and return the listed spelling: "accepted" gives
			// "Accepted". An unknown name is returned as sent.
			return order.FirstOrDefault(n => n.Equals((string)t, StringComparison.OrdinalIgnoreCase)) ?? (string)t;
		}

		/// <summary>
		/// Text without an offset is read as UTC; text with one is converted to UTC. Null or
		/// unreadable text gives null.
		/// </summary>
		private static DateTime? Time(string text) =>
			DateTime.TryParse(text, CultureInfo.InvariantCulture, DateTimeStyles.AssumeUniversal | DateTimeStyles.AdjustToUniversal, out var t) ? t.ToUniversalTime() : null;

		/// <summary>
		/// Next's upper bound is exclusive, so 4 digits means 1000 to 9999: always exactly that
		/// many digits, never a leading 0.
		/// </summary>
		private static string Code(int digits) => Random.Shared.Next((int)Math.Pow(10, digits - 1), (int)Math.Pow(10, digits)).ToString(CultureInfo.InvariantCulture);
	}
}
