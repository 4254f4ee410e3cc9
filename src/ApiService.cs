/*
 * Wraps a JSON-over-HTTP server API for accounts and points: login, registration, password hints
 * and changes, point lookup, deduction and admin updates, logout, and the user's program list.
 * Every public method builds a URL from ServerBaseUrl, sends through one shared HttpClient that
 * has no timeout of its own, and reads the reply with ReadAsJsonAsync. Each call sets its own
 * deadline with a CancellationTokenSource, except LogoutAsync. Network errors and server errors
 * are turned into return values such as tuples, null or false, instead of exceptions, except for
 * the few exception types RegisterAsync does not catch.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

public static class ApiService
{
    /// <summary>
    /// Read on every call rather than cached, so changing it redirects all later requests.
    /// GetUserPointsAsync, LogoutAsync and GetUserProgramsAsync trim a trailing slash before
    /// appending their path.
    /// </summary>
    public static string ServerBaseUrl = "https://service.example";

    // 공용 HttpClient (타임아웃 없음, 요청별 CancellationToken 사용)
    private static readonly HttpClient http = new HttpClient
    {
        Timeout = Timeout.InfiniteTimeSpan
    };

    // UTF-8 JSON 본문 생성
    private static StringContent ToJsonContent(object obj)
    {
        // Serializes with default Newtonsoft settings, so anonymous-type property names become the
        // JSON keys exactly as written, for example hint_answer. Only LogoutAsync uses this
        // helper.
        string json = JsonConvert.SerializeObject(obj);
        return new StringContent(json, Encoding.UTF8, "application/json");
    }

    /// <summary>
    /// Shared decoder for every response body, both success and error. It reads the whole body as a
    /// string first, so an empty body can be told apart from bad JSON.
    /// </summary>
    private static async Task<T> ReadAsJsonAsync<T>(HttpResponseMessage response)
    {
        string text = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
        // An empty or whitespace-only body gives default(T), which is null for the response
        // classes. Callers therefore use ?. and fallback texts on every field.
        if (string.IsNullOrWhiteSpace(text)) return default(T);
        // A body that is not valid JSON, such as an HTML error page, throws here. The catch blocks
        // of the public methods turn that into a failure result.
        return JsonConvert.DeserializeObject<T>(text);
    }

    /// <summary>
    /// Returns the response without disposing it, so the caller owns it and wraps it in using. The
    /// request content is disposed only after PostAsync has completed.
    /// </summary>
    private static async Task<HttpResponseMessage> PostJsonAsync(string url, object body, CancellationToken token)
    {
        string json = JsonConvert.SerializeObject(body);
        using (var content = new StringContent(json, Encoding.UTF8, "application/json"))
        {
            return await http.PostAsync(url, content, token).ConfigureAwait(false);
        }
    }

    /// <summary>
    /// Same contract as PostJsonAsync but sends PUT. Only ChangeMyPasswordAsync uses it.
    /// </summary>
    private static async Task<HttpResponseMessage> PutJsonAsync(string url, object body, CancellationToken token)
    {
        string json = JsonConvert.SerializeObject(body);
        using (var content = new StringContent(json, Encoding.UTF8, "application/json"))
        {
            return await http.PutAsync(url, content, token).ConfigureAwait(false);
        }
    }

    // --------------------------
    // 응답 데이터 구조
    // --------------------------
    public class LoginSuccessResponse
    {
        [JsonProperty("message")] public string Message { get; set; }
        [JsonProperty("userType")] public string UserType { get; set; } // "admin" 또는 "normal"
        [JsonProperty("name")] public string Name { get; set; }
        [JsonProperty("id")] public string Id { get; set; }
    }

    /// <summary>GET /getUserPoints/:id 응답</summary>
    public sealed class GetUserPointsRootResponse
    {
        /// <summary>
        /// Outer wrapper of the points reply. GetUserPointsAsync returns User only when Success is
        /// true and User is present.
        /// </summary>
        [JsonProperty("success")] public bool Success { get; set; }
        [JsonProperty("user")] public UserPointsResponse User { get; set; }
    }

    public class UserPointsResponse
    {
        [JsonProperty("points")] public int Points { get; set; }
        [JsonProperty("name")] public string Name { get; set; }
        [JsonProperty("id")] public string Id { get; set; }
    }

    public class DeductPointResponse
    {
        /// <summary>
        /// The lower-case property names are mapped through JsonProperty, so renaming these
        /// properties does not change the wire format.
        /// </summary>
        [JsonProperty("success")] public bool success { get; set; }
        [JsonProperty("message")] public string message { get; set; }
        [JsonProperty("deductedAmount")] public int deductedAmount { get; set; }
        /// <summary>
        /// Stays 0 when the key is absent, because int defaults to 0. The -1 fallback in
        /// DeductPointAsync applies only when the whole body is empty.
        /// </summary>
        [JsonProperty("currentPoints")] public int currentPoints { get; set; }
    }

    /// <summary>
    /// Shape read from non-2xx bodies. Callers prefer the error field over message:
    /// {"message":"dup"} yields "dup", while {"error":"x","message":"y"} yields "x".
    /// </summary>
    private class ServerError
    {
        [JsonProperty("error")] public string ErrorMessage { get; set; }
        [JsonProperty("message")] public string Message { get; set; }
    }

    public class HintResponse
    {
        [JsonProperty("hint")] public string Hint { get; set; }
        [JsonProperty("message")] public string Message { get; set; }
    }
    public class VerifyResponse
    {
        [JsonProperty("success")] public bool Success { get; set; }
        [JsonProperty("message")] public string Message { get; set; }
    }

    /// <summary>
    /// Also used to decode UpdatePointsAsync replies, which carry the same success, message and
    /// error fields.
    /// </summary>
    public class ChangePasswordResponse
    {
        [JsonProperty("success")] public bool Success { get; set; }
        [JsonProperty("message")] public string Message { get; set; }
        [JsonProperty("error")] public string ErrorMessage { get; set; }
    }

    // --------------------------
    // API 로직
    // --------------------------

    /// <summary>
    /// 로그인 (POST/JSON)
    /// </summary>
    public static async Task<(bool success, string message, LoginSuccessResponse response)> LoginAsync(string id, string password)
    {
        // Returns the server's message and the decoded body on a 2xx status. Otherwise it returns
        // the server's error text, and the response is null.
        string url = ServerBaseUrl + "/login";

        var body = new { id = id, password = password };

        try
        {
            // Five-second deadline covering the send and the body read. On expiry the token
            // cancels and an OperationCanceledException reaches the first catch.
            using (var cts = new CancellationTokenSource(TimeSpan.FromSeconds(5)))
            using (HttpResponseMessage res = await PostJsonAsync(url, body, cts.Token))
            {
                if (res.IsSuccessStatusCode)
                {
                    var data = await ReadAsJsonAsync<LoginSuccessResponse>(res);
                    // A 2xx reply with an empty body still counts as success, but the returned
                    // response is null. Callers must check it before reading Name or UserType.
                    return (true, data?.Message ?? "로그인 성공", data);
                }
                else
                {
                    var errorBody = await ReadAsJsonAsync<ServerError>(res);
                    string errorMessage = errorBody?.ErrorMessage ?? errorBody?.Message ?? "알 수 없는 로그인 오류";
                    return (false, errorMessage, null);
                }
            }
        }
        catch (OperationCanceledException)
        {
            return (false, "서버 응답 시간 초과. (서버가 꺼져있거나 네트워크 오류)", null);
        }
        catch (Exception ex)
        {
            // Covers connection failures and malformed JSON from ReadAsJsonAsync, and passes the
            // exception text on to the caller.
            return (false, "서버 연결 실패: " + ex.Message, null);
        }
    }

    /// <summary>상단 포인트 표시용 (GET)</summary>
    public static async Task<UserPointsResponse> GetUserPointsAsync(string id)
    {
        // Null becomes an empty segment. Escaping keeps the id a single path segment, so "a b/c"
        // becomes "a%20b%2Fc".
        string encodedId = Uri.EscapeDataString(id ?? string.Empty);
        string url = ServerBaseUrl.TrimEnd('/') + "/getUserPoints/" + encodedId;

        try
        {
            using (var cts = new CancellationTokenSource(TimeSpan.FromSeconds(8)))
            {
                // GetJsonAsync throws on a non-2xx status, and the catch blocks below turn that
                // into null.
                var root = await GetJsonAsync<GetUserPointsRootResponse>(url, cts.Token);
                // Every failure path, including empty body, Success false, missing user, timeout
                // and HTTP error, collapses to null. The caller cannot tell them apart.
                if (root == null) return null;
                if (!root.Success) return null;
                if (root.User == null) return null;
                return root.User;
            }
        }
        catch (OperationCanceledException)
        {
            return null;
        }
        catch (Exception)
        {
            return null;
        }
    }

    /// <summary>
    /// 포인트 차감 (POST/JSON)
    /// </summary>
    public static async Task<(bool success, string message, int remainingPoints)> DeductPointAsync(string id, int amount = 1)
    {
        // Sends the id and the amount, which defaults to 1. The remaining balance in the tuple
        // comes from the server's currentPoints.
        string url = ServerBaseUrl + "/deductPoint";

        try
        {
            var body = new
            {
                id = id,
                amount = amount
            };

            using (var cts = new CancellationTokenSource(TimeSpan.FromSeconds(5)))
            using (HttpResponseMessage res = await PostJsonAsync(url, body, cts.Token))
            {
                if (res.IsSuccessStatusCode)
                {
                    var data = await ReadAsJsonAsync<DeductPointResponse>(res);
                    // Example: {"success":true,"currentPoints":4} gives (true, fallback text, 4).
                    // An empty 2xx body gives -1.
                    return (true, data?.message ?? "포인트 차감", data?.currentPoints ?? -1);
                }
                else
                {
                    var err = await ReadAsJsonAsync<ServerError>(res);
                    string message = err?.ErrorMessage ?? err?.Message ?? "알 수 없는 차감 오류";
                    // -1 marks the balance as unknown in every failure path of this method.
                    return (false, message, -1);
                }
            }
        }
        catch (OperationCanceledException)
        {
            return (false, "서버 응답 시간 초과. (포인트 차감 실패)", -1);
        }
        catch (Exception ex)
        {
            return (false, "서버 연결 실패: " + ex.Message, -1);
        }
    }

    /// <summary>
    /// 관리자 포인트 업데이트 (POST/JSON)
    /// </summary>
    public static async Task<(bool success, string message)> UpdatePointsAsync(string userId, int points, string adminId, string adminPassword)
    {
        string url = ServerBaseUrl + "/updatePoints";

        try
        {
            // The admin credentials travel in the JSON body of each call; no session is kept here.
            var body = new
            {
                userId = userId,
                points = points,
                adminId = adminId,
                adminPassword = adminPassword
            };

            using (var cts = new CancellationTokenSource(TimeSpan.FromSeconds(10)))
            using (HttpResponseMessage res = await PostJsonAsync(url, body, cts.Token))
            {
                // The body is decoded before the status is checked, so an error reply's error or
                // message field is available for the failure text.
                var data = await ReadAsJsonAsync<ChangePasswordResponse>(res);
                // Both conditions are required. A 200 with {"success":false,"error":"x"} returns
                // (false, "x"), and a 200 with an empty body returns the failure fallback.
                if (res.IsSuccessStatusCode && data?.Success == true)
                {
                    return (true, data?.Message ?? "포인트 업데이트 성공");
                }
                string message = data?.ErrorMessage ?? data?.Message ?? "포인트 업데이트 실패";
                return (false, message);
            }
        }
        catch (OperationCanceledException)
        {
            return (false, "서버 응답 시간 초과.");
        }
        catch (Exception ex)
        {
            return (false, "서버 연결 실패: " + ex.Message);
        }
    }

    /// <summary>
    /// 회원가입 (POST/JSON)
    /// </summary>
    public static async Task<(bool success, string message)> RegisterAsync(
        string id,
        string password,
        string hp,
        string email,
        string sangho,
        string name,
        string hint,
        string hintAnswer,
        string bigo)
    {
        // Posts all registration fields, with hintAnswer sent under the key hint_answer.
        string url = ServerBaseUrl + "/register";

        var body = new
        {
            id = id,
            password = password,
            hp = hp,
            email = email,
            sangho = sangho,
            name = name,
            hint = hint,
            hint_answer = hintAnswer,
            bigo = bigo
        };

        // Only cancellation and HttpRequestException are caught. Other exceptions, such as a JSON
        // parse error from a non-JSON error body, propagate to the caller.
        try
        {
            using (var cts = new CancellationTokenSource(TimeSpan.FromSeconds(5)))
            using (HttpResponseMessage res = await PostJsonAsync(url, body, cts.Token))
            {
                // HTTP 상태 코드가 200 OK (성공)
                if (res.IsSuccessStatusCode)
                {
                    // A 2xx status alone decides success, and the response body is not read.
                    return (true, "회원가입 성공!");
                }
                else
                {
                    // 서버에서 보낸 오류 메시지 처리 (ID/Email 중복 등)
                    var errorBody = await ReadAsJsonAsync<ServerError>(res);
                    string errorMessage = errorBody?.ErrorMessage ?? errorBody?.Message ?? "알 수 없는 등록 오류";
                    return (false, errorMessage);
                }
            }
        }
        catch (OperationCanceledException)
        {
            return (false, "서버 응답 시간 초과. (서버가 꺼져있거나 네트워크 오류)");
        }
        catch (HttpRequestException ex)
        {
            return (false, "서버 연결 실패: " + ex.Message);
        }
    }

    /// <summary>
    /// 힌트 조회 함수 (POST/JSON 방식, 'email'을 인자로 받음)
    /// </summary>
    public static async Task<(bool success, string message, string hint)> GetPasswordHintAsync(string email)
    {
        string url = ServerBaseUrl + "/get-password-hint";

        var body = new { email = email };

        try
        {
            using (var cts = new CancellationTokenSource(TimeSpan.FromSeconds(5)))
            using (HttpResponseMessage res = await PostJsonAsync(url, body, cts.Token))
            {
                if (res.IsSuccessStatusCode)
                {
                    var data = await ReadAsJsonAsync<HintResponse>(res);
                    // Success does not guarantee a hint. A 2xx reply without a hint field returns
                    // null as the third item.
                    return (true, data?.Message ?? "조회 성공", data?.Hint);
                }
                else
                {
                    var errorBody = await ReadAsJsonAsync<ServerError>(res);
                    string errorMessage = errorBody?.ErrorMessage ?? errorBody?.Message ?? "힌트 조회 실패";
                    return (false, errorMessage, null);
                }
            }
        }
        catch (Exception)
        {
            // Timeouts, connection errors and malformed JSON all map to the same generic message.
            return (false, "서버 연결에 실패했습니다.", null);
        }
    }

    /// <summary>
    /// 힌트 답변 검증 함수 (POST/JSON 방식)
    /// </summary>
    public static async Task<(bool success, string message)> VerifyHintAnswerAsync(string email, string hintAnswer)
    {
        string url = ServerBaseUrl + "/verify-hint-answer";

        var body = new
        {
            email = email,
            hint_answer = hintAnswer
        };

        try
        {
            // Fifteen seconds, longer than the other calls. Its timeout text says that email
            // sending may take long.
            using (var cts = new CancellationTokenSource(TimeSpan.FromSeconds(15)))
            using (HttpResponseMessage res = await PostJsonAsync(url, body, cts.Token))
            {
                if (res.IsSuccessStatusCode)
                {
                    var data = await ReadAsJsonAsync<VerifyResponse>(res);
                    return (true, data?.Message ?? "검증 성공");
                }
                else
                {
                    var errorBody = await ReadAsJsonAsync<ServerError>(res);
                    string errorMessage = errorBody?.ErrorMessage ?? errorBody?.Message ?? "힌트 답변 검증 실패";
                    return (false, errorMessage);
                }
            }
        }
        catch (OperationCanceledException)
        {
            return (false, "서버 응답 시간 초과. (이메일 전송이 오래 걸릴 수 있습니다)");
        }
        catch (Exception)
        {
            return (false, "서버 연결에 실패했습니다.");
        }
    }

    /// <summary>비밀번호 변경 API 호출 (PUT/JSON)</summary>
    public static async Task<(bool success, string message)> ChangeMyPasswordAsync(string id, string currentPassword, string newPassword)
    {
        // Uses PUT, unlike the other write calls, and requires both a 2xx status and success:true
        // in the body.
        string url = ServerBaseUrl + "/changeMyPassword";

        var body = new
        {
            id = id,
            currentPassword = currentPassword,
            newPassword = newPassword
        };

        try
        {
            using (var cts = new CancellationTokenSource(TimeSpan.FromSeconds(5)))
            using (HttpResponseMessage response = await PutJsonAsync(url, body, cts.Token))
            {
                var data = await ReadAsJsonAsync<ChangePasswordResponse>(response);
                if (response.IsSuccessStatusCode && data?.Success == true)
                {
                    return (true, data?.Message ?? "비밀번호 변경 성공");
                }
                else
                {
                    // Falls back from error to message to a fixed text, so a bare 401 with no body
                    // still yields a readable failure.
                    return (false, data?.ErrorMessage ?? data?.Message ?? "비밀번호 변경 실패");
                }
            }
        }
        catch (OperationCanceledException)
        {
            return (false, "서버 응답 시간 초과.");
        }
        catch (Exception)
        {
            return (false, "서버 연결 또는 요청 중 오류가 발생했습니다.");
        }
    }

    /// <summary>로그아웃 (POST)</summary>
    public static async Task<bool> LogoutAsync(string userId)
    {
        // No CancellationTokenSource is used here, so with the client's infinite timeout the call
        // waits as long as the connection stays open.
        const string path = "/logout";
        try
        {
            var body = new { userId = userId };
            // The request message only supplies the URI and content for PostAsync. Disposing it
            // disposes that content.
            using (var req = new HttpRequestMessage(HttpMethod.Post, ServerBaseUrl.TrimEnd('/') + path)
            {
                Content = ToJsonContent(body)
            })
            using (var res = await http.PostAsync(req.RequestUri, req.Content).ConfigureAwait(false))
            {
                // Only the status code matters, and the body is ignored. Any exception gives false
                // so that logout can carry on.
                return res.IsSuccessStatusCode;
            }
        }
        catch
        {
            // 실패해도 진행
            return false;
        }
    }

    /// <summary>
    /// 사용자 ID를 받아 해당 ID가 속한 프로그램 목록을 서버에서 조회합니다.
    /// 서버 응답 형식: { "id": "...", "programs": [{"name": "...", "targetId": "all"}, ... ] }
    /// => programs는 name만 리스트로 반환합니다(targetId는 무시).
    /// </summary>
    /// <param name="id">조회할 사용자 ID</param>
    public static async Task<(bool success, string message, List<string> programNames)> GetUserProgramsAsync(string id)
    {
        // Same escaping as GetUserPointsAsync, so the id stays one path segment.
        string encoded = Uri.EscapeDataString(id ?? string.Empty);
        string url = ServerBaseUrl.TrimEnd('/') + "/getUserPrograms/" + encoded;

        try
        {
            using (var cts = new CancellationTokenSource(TimeSpan.FromSeconds(5)))
            {
                var data = await GetJsonAsync<UserProgramsResponse>(url, cts.Token).ConfigureAwait(false);
                var names = new List<string>();
                // A missing programs array, or an empty 2xx body, still returns success with an
                // empty list.
                if (data?.Programs != null)
                {
                    foreach (var token in data.Programs)
                    {
                        // Accepts both plain strings and objects, and skips other token types. For
                        // example, ["a", {"name":"b","targetId":"all"}, 3, {}] gives ["a", "b",
                        // ""].
                        if (token.Type == JTokenType.String)
                        {
                            names.Add(token.ToString());
                        }
                        else if (token.Type == JTokenType.Object)
                        {
                            // An object without a name adds an empty string rather than being
                            // skipped, so the list length can include blank names.
                            names.Add(token["name"]?.ToString() ?? string.Empty);
                        }
                    }
                }

                return (true, "프로그램 조회 성공", names);
            }
        }
        catch (OperationCanceledException)
        {
            return (false, "서버 응답 시간 초과.", null);
        }
        catch (HttpRequestException ex)
        {
            // Non-2xx statuses arrive here through EnsureSuccessStatusCode in GetJsonAsync.
            return (false, "HTTP 오류: " + ex.Message, null);
        }
        catch (Exception)
        {
            return (false, "서버 연결 실패 또는 처리 중 오류가 발생했습니다.", null);
        }
    }
    /// <summary>
    /// Programs is kept as a raw JArray so that GetUserProgramsAsync can accept mixed string and
    /// object entries.
    /// </summary>
    public class UserProgramsResponse
    {
        [JsonProperty("id")] public string Id { get; set; }
        // programs는 객체 배열(각 항목은 { name, targetId })
        [JsonProperty("programs")] public JArray Programs { get; set; }
    }
    /// <summary>
    /// GET helper used by the points and programs lookups. It sends with ResponseHeadersRead, so
    /// the body is read only after the status passes.
    /// </summary>
    private static async Task<T> GetJsonAsync<T>(string url, CancellationToken token)
    {
        using (var req = new HttpRequestMessage(HttpMethod.Get, url))
        using (HttpResponseMessage res = await http.SendAsync(req, HttpCompletionOption.ResponseHeadersRead, token).ConfigureAwait(false))
        {
            // Throws HttpRequestException on non-2xx before any body is read. Callers map that to
            // null or a failure tuple.
            res.EnsureSuccessStatusCode();
            // The body is read inside the using block, before the response is disposed.
            return await ReadAsJsonAsync<T>(res).ConfigureAwait(false);
        }
    }
}
