using ixteTro;
using UnityEngine;
using Xunit;

// A request built by Game goes out under the number its response handler reads, and the answer lands in PlayerInfo
public class ProtocolTests
{
    [Fact]
    public void PlayerMoneyRequestAndAnswerRoundTripIntoPlayerInfo()
    {
        GameWorld.Reset();
        using TestServer server = new TestServer();
        server.Answer((int)CMD.CMD_PLAYER_MONEY_CHECK, new PlayerMoneyResponse
        {
            messageResponse = new MessageResponse(),
            cardSoul = 1200, diamond = 345, dailyStrength = 60, hammer = 7, honor = 88,
            wraithStone = 9, ladderStone = 10, armyProvisions = 11, jadePoint = 12, pyramidPoint = 13
        });
        ShowPubResponse pub = new ShowPubResponse { messageResponse = new MessageResponse() };
        pub.pubInfos.Add(new PubInfo { drawId = 2, count = 1, leftTime = 60000 });
        server.Answer((int)CMD.GET_PUB_INFO, pub);
        server.Connect();
        Game game = Game.getGame();
        game._roleID = 77;            // as the login answer (1003) sets them
        game.CreatePlayerInfo(77);

        game.SendRequestPlayerMoney();
        // The spinner shows as soon as the request is sent, before any frame runs.
        Assert.NotNull(Object.FindObjectOfType(typeof(WSWaiting)));   // the wait spinner covers the screen until the answer

        // The diamond count is the wait condition; the other fields are compared once it has
        // landed.
        TestServer.RunUntil(() => game._playerInfo._diamond == 345);
        Assert.Equal(77, server.Request<PlayerMoneyRequest>((int)CMD.CMD_PLAYER_MONEY_CHECK).roleId);
        PlayerInfo info = game._playerInfo;
        Assert.Equal(new[] { 1200, 60, 7, 88, 9, 10, 11, 12, 13 },
            new[] { info._cardSoul, info._dailyStrength, info._hammer, info._honor, info._wraithStone, info._ladderStone,
                    info._armyProvisions, info._jadePoint, info._pyramidPoint });
        // The spinner goes a few frames after the answer, not at once.
        GameWorld.RunFrames(3);
        Assert.Null(Object.FindObjectOfType(typeof(WSWaiting)));

        // the tavern asks 3011 and then reads the draws from PlayerInfo
        game.SendRequestPubInfo();
        TestServer.RunUntil(() => game._playerInfo.GetPubInfo(2) != null);
        Assert.Equal(60000, game._playerInfo.GetPubInfo(2).leftTime);
    }
}
