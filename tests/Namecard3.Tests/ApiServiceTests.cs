/*
 * Runs each ApiService call against the node server started by the shared StubServer fixture, then
 * checks the returned values and, where a call changes data, a later read of that data. Each test
 * registers its own user through StubServer.NewUser, which is where the expected name 홍길동 and the
 * hint answer 김치 come from.
 */
using System.Threading.Tasks;
using Xunit;

/// <summary>
/// The collection shares one StubServer, whose constructor sets ApiService.ServerBaseUrl; without
/// this attribute the calls have no server to reach.
/// </summary>
[Collection("server")]
public class ApiServiceTests
{
    private const string Password = "secret1";

    [Fact]
    public async Task Points_OfANewUserAreZero()
    {
        string id = StubServer.NewUser(Password);

        ApiService.UserPointsResponse user = await ApiService.GetUserPointsAsync(id);

        Assert.Equal(0, user.Points);
        Assert.Equal(id, user.Id);
        Assert.Equal("홍길동", user.Name);
    }

    [Fact]
    public async Task AdminUpdate_SetsTheUsersPoints()
    {
        string id = StubServer.NewUser(Password);

        // The admin ID and password passed as the last two arguments are what allow the change;
        // the refusal test shows a plain user turned away.
        var (success, message) = await ApiService.UpdatePointsAsync(id, 10, "admin", "admin1234");

        Assert.True(success, message);
        Assert.Equal(10, (await ApiService.GetUserPointsAsync(id)).Points);
    }

    [Fact]
    public async Task Deduct_LowersThePoints()
    {
        string id = StubServer.NewUser(Password);
        await ApiService.UpdatePointsAsync(id, 5, "admin", "admin1234");

        // From 5 points, deducting 2 leaves 3, which must match both the returned count and a
        // fresh read.
        var (success, message, remainingPoints) = await ApiService.DeductPointAsync(id, 2);

        Assert.True(success, message);
        Assert.Equal(3, remainingPoints);
        Assert.Equal(3, (await ApiService.GetUserPointsAsync(id)).Points);
    }

    [Fact]
    public async Task ChangePassword_TheNewOneLogsIn()
    {
        string id = StubServer.NewUser(Password);

        var (success, message) = await ApiService.ChangeMyPasswordAsync(id, Password, "newSecret2");

        Assert.True(success, message);
        // Both sides are checked: the new password logs in and the old one no longer does.
        Assert.True((await ApiService.LoginAsync(id, "newSecret2")).success);
        Assert.False((await ApiService.LoginAsync(id, Password)).success);
    }

    [Fact]
    public async Task Logout_OfAKnownUser()
    {
        string id = StubServer.NewUser(Password);

        Assert.True(await ApiService.LogoutAsync(id));
    }

    [Fact]
    public async Task Programs_ForAllAndForThisUser()
    {
        string id = StubServer.NewUser(Password);

        var (success, message, programNames) = await ApiService.GetUserProgramsAsync(id);

        Assert.True(success, message);
        // A new user gets exactly these two names in this order, while the admin's list contains
        // an extra entry.
        Assert.Equal(new[] { "명함 관리", "명함 인쇄" }, programNames);
        Assert.Contains("관리자 도구", (await ApiService.GetUserProgramsAsync("admin")).programNames);
    }

    [Fact]
    public async Task AccountRefusals_CarryTheServersMessage()
    {
        string id = StubServer.NewUser(Password);

        var login = await ApiService.LoginAsync(id, "wrong");
        Assert.False(login.success);
        Assert.Null(login.response);
        Assert.Equal("ID 또는 비밀번호가 올바르지 않습니다.", login.message);

        // The e-mail differs from the one NewUser used, so only the ID repeats.
        Assert.Equal((false, "이미 사용 중인 ID입니다."),
            await ApiService.RegisterAsync(id, "other", "", "other-" + id + "@example.com", "", "다른 사람", "어머니의 성함은?", "답", ""));
        Assert.Equal((false, "힌트 답변이 일치하지 않습니다."), await ApiService.VerifyHintAnswerAsync(id + "@example.com", "피자"));
        Assert.Equal((false, "현재 비밀번호가 올바르지 않습니다."), await ApiService.ChangeMyPasswordAsync(id, "wrong", "newSecret2"));
        // None of the refused calls changed the password, so the original one still logs in.
        Assert.True((await ApiService.LoginAsync(id, Password)).success);
    }

    [Fact]
    public async Task PointRefusals_LeaveThePointsAsTheyWere()
    {
        string id = StubServer.NewUser(Password);
        string other = StubServer.NewUser(Password);
        await ApiService.UpdatePointsAsync(id, 1, "admin", "admin1234");

        // 1 point cannot cover 2, so the call fails and reports -1 as the remaining count.
        Assert.Equal((false, "포인트가 부족합니다.", -1), await ApiService.DeductPointAsync(id, 2));
        // other is a plain user with a valid password, so the refusal is about rights, not
        // credentials.
        Assert.Equal((false, "관리자 권한이 없습니다."), await ApiService.UpdatePointsAsync(id, 100, other, Password));
        Assert.Equal(1, (await ApiService.GetUserPointsAsync(id)).Points);
    }

    [Fact]
    public async Task UnknownId_HasNoPointsAndNoPrograms()
    {
        // An unknown ID yields null rather than an exception.
        Assert.Null(await ApiService.GetUserPointsAsync("nobody-here"));

        var (success, _, programNames) = await ApiService.GetUserProgramsAsync("nobody-here");
        Assert.False(success);
        Assert.Null(programNames);
    }
}
