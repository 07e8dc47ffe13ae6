/*
 * Holds the rate-us dialog texts and stores in PlayerPrefs whether the player has finished rating.
 */
using UnityEngine;

public class RateUsUtil  {
   private static string rateTitle="Rate Us";
   private static string rateText="If you enjoy this farming simulator, please take a moment to rate it. Thanks for your support!";
   private static string yesText="Rate";
   private static string laterText="Do Later";
   private static string noText="NO";
   private static string rateUrl="market://details?id=com.example.tractorfarming";

   public static void showDialog(){
       if( isRatingDone() ) return;
   }

    public  static bool isRatingDone(){
        // The default of 0 makes a fresh install read as not done. Only the stored value 1 counts
        // as done.
        return PlayerPrefs.GetInt("player_rating_done",0) == 1 ;
    }

    public static void setRatingDone() { PlayerPrefs.SetInt("player_rating_done",1); }
}
