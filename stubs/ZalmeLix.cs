// Stand-in for the social sign-in service (names kept as they stand). Its people come from a plain
// text file, one "id,name,score" a line, the first line being the signed-in user.
using System;
using System.IO;
using System.Linq;
using UnityEngine;

namespace DalvaTra
{
	public class ZalmeLixUser
	{
		public string ID;
		public string UserName;
		public long Score;
		public Texture2D ProfilePicture;
		public event Action<Texture2D> OnProfilePictureDownloaded;

		internal void PictureDownloaded(Texture2D picture)
		{
			ProfilePicture = picture;
			if (OnProfilePictureDownloaded != null)
			{
				OnProfilePictureDownloaded(picture);
			}
		}
	}

	public class ZalmeLix
	{
		public static ZalmeLix Instance = new ZalmeLix();
		// Set by the host: the file that the people are read from.
		public static string FriendsFile;

		public event Action FriendDataChanged;
		public event Action OnLoggedIn;
		private ZalmeLixUser[] friends = new ZalmeLixUser[0];
		private bool loggedIn;

		public bool IsLoggedIn()
		{
			return loggedIn;
		}

		public void Login()
		{
			friends = File.ReadAllLines(FriendsFile).Where(l => l.Trim() != "").Select(l => l.Split(','))
				.Select(p => new ZalmeLixUser { ID = p[0], UserName = p[1], Score = long.Parse(p[2]) }).ToArray();
			loggedIn = true;
			if (OnLoggedIn != null)
			{
				OnLoggedIn();
			}
			if (FriendDataChanged != null)
			{
				FriendDataChanged();
			}
			foreach (ZalmeLixUser friend in friends)
			{
				friend.PictureDownloaded(new Texture2D(1, 1));
			}
		}

		public ZalmeLixUser[] GetCachedFriends()
		{
			return friends;
		}

		public string GetCurrentUserId()
		{
			return friends.Length > 0 ? friends[0].ID : null;
		}

		public void InviteAllUsers(string title, string message)
		{
			Console.WriteLine("(invite: " + title + " - " + message + ", sent to " + (friends.Length - 1) + " friends)");
		}
	}
}
