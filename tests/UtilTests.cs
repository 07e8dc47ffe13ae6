/*
 * Checks that the rating flag stays false after showDialog, and turns true, saved as 1, once
 * setRatingDone runs.
 */
using UnityEngine;
using Xunit;

public class UtilTests : GameTest
{
    [Fact]
    public void RatingIsDoneOnlyAfterSetRatingDone()
    {
        Assert.False(RateUsUtil.isRatingDone());
        RateUsUtil.showDialog();
        Assert.False(RateUsUtil.isRatingDone());
        RateUsUtil.setRatingDone();
        Assert.True(RateUsUtil.isRatingDone());
        Assert.Equal(1, PlayerPrefs.GetInt("player_rating_done"));
    }
}
