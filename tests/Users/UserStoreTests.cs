/*
 * Exercises the user store against a TestDatabase. LogOn builds a clsUser on the database's
 * BelveTro.mdb and logs on, and each test reads status, rights or groups back through fresh
 * logons. The cache tests set Context.User to a logged-on admin before building clsCachedUsers.
 * After Update they read through a new cache or a new logon, so each change is checked as stored,
 * not as held in memory.
 */
using System;
using System.Collections.Specialized;
using ALTALOR;
using BelveTro.User;
using Tests.Data;
using Xunit;
using Context = BelveTro.FSystem.Context;

namespace Tests.Users
{
	public class UserStoreTests
	{
		/// <summary>
		/// Builds a new clsUser each call and returns it whatever the outcome, so callers check
		/// Status themselves.
		/// </summary>
		internal static clsUser LogOn(TestDatabase db, string login, string password)
		{
			clsUser user = new clsUser(db.PathOf("BelveTro.mdb"));
			user.Logon(login, password);
			return user;
		}

		/// <summary>
		/// A new user ana (password tajna) in the Administratori group, added to the cache.
		/// </summary>
		private static clsCachedUser AddAna(clsCachedUsers users)
		{
			clsCachedUser ana = new clsCachedUser();
			ana.Login = "ana";
			ana.Name = "Ana";
			ana.Password = "tajna";
			// The main role is Administratori, the seeded group, so ana gets its keys, such as the
			// block adding that is checked later.
			ana.MainRole = "Administratori";
			users.AddUser(ana);
			return ana;
		}

		[Fact]
		public void LogonGivesTheStatusMainChecks()
		{
			using(TestDatabase db = new TestDatabase())
			{
				clsUser admin = LogOn(db, "admin", "admin");
				Assert.Equal(clsUser.UserStatus.UserOK, admin.Status);
				Assert.Equal("Administrator", admin.Name);
				// A known login with a wrong password gives BadPassword, while an unknown login
				// gives NoUser even with a correct password.
				Assert.Equal(clsUser.UserStatus.BadPassword, LogOn(db, "admin", "krivo").Status);
				Assert.Equal(clsUser.UserStatus.NoUser, LogOn(db, "nitko", "admin").Status);
			}
		}

		[Fact]
		public void SeededUserHoldsEveryKeyTheMainWindowChecks()
		{
			using(TestDatabase db = new TestDatabase())
			{
				// The seeded admin holds each named key, and an unknown key name yields false
				// rather than an error.
				clsAuthorization rights = new clsAuthorization(LogOn(db, "admin", "admin"));
				Assert.True(rights.AddSinopsis);
				Assert.True(rights.ViewUsers);
				Assert.True(rights.HasKey("view_roles"));
				Assert.False(rights.HasKey("no_such_key"));
			}
		}

		[Fact]
		public void ChangedPasswordLogsOnAndWrongOldPasswordIsRefused()
		{
			using(TestDatabase db = new TestDatabase())
			{
				clsUser admin = LogOn(db, "admin", "admin");
				// The wrong old password returns false and leaves the stored password as it was,
				// which the next call relies on by passing admin.
				Assert.False(admin.ChangePassword("krivo", "nova"));
				Assert.True(admin.ChangePassword("admin", "nova"));
				Assert.Equal(clsUser.UserStatus.BadPassword, LogOn(db, "admin", "admin").Status);
				Assert.Equal(clsUser.UserStatus.UserOK, LogOn(db, "admin", "nova").Status);
			}
		}

		[Fact]
		public void RightsEditedInTheCacheReachTheStoreAndDenyKeysWin()
		{
			using(TestDatabase db = new TestDatabase())
			{
				Context.User = LogOn(db, "admin", "admin");
				// The cache is built on a fresh group cache, and edits reach the store only on
				// Update.
				clsCachedUsers users = new clsCachedUsers(new clsCachedGroups());
				AddAna(users);
				users.Update();

				clsAuthorization rights = new clsAuthorization(LogOn(db, "ana", "tajna"));
				Assert.True(rights.AddBlocks);

				// A new cache reloads from the store, so GetUser finds ana only because the first
				// Update saved her.
				users = new clsCachedUsers(new clsCachedGroups());
				// An explicit deny of block_add outweighs the same key given by her group, while
				// her other group keys, such as block viewing, remain.
				users.GetUser("ana").AddExplicitDeny("block_add");
				users.Update();
				rights = new clsAuthorization(LogOn(db, "ana", "tajna"));
				Assert.False(rights.AddBlocks);
				Assert.True(rights.ViewBlocks);
			}
		}

		[Fact]
		public void AnAdditionalRoleMadeTheMainRoleStaysTheUsersGroup()
		{
			using(TestDatabase db = new TestDatabase())
			{
				db.Execute("INSERT INTO GRUPE (Naziv) VALUES ('Glazba')");
				Context.User = LogOn(db, "admin", "admin");
				clsCachedUsers users = new clsCachedUsers(new clsCachedGroups());
				// ana starts with Administratori as main role and Glazba, inserted above, as an
				// additional role.
				AddAna(users).AddAdditionalRole("Glazba");
				users.Update();

				users = new clsCachedUsers(new clsCachedGroups());
				// Promoting the additional role to main role must keep Glazba among her groups,
				// which the store is asked about below.
				users.GetUser("ana").MainRole = "Glazba";
				users.Update();

				Assert.Equal("Glazba", Context.User.GetMainRole("ana"));
				Assert.True(Context.User.GetUserGroups("ana").Contains("Glazba"));
			}
		}

		[Fact]
		public void UpdateWithoutChangesWritesNothing()
		{
			using(TestDatabase db = new TestDatabase())
			{
				// ana holds user_view of her own and through her additional group as well.
				db.Execute("INSERT INTO USERS (Ime, Login, Lozinka) VALUES ('Ana', 'ana', 'tajna')");
				db.Execute("INSERT INTO KORISNIK_GRUPE (UserID, GrupaID) SELECT UserID, 1 FROM USERS WHERE Login = 'ana'");
				db.Execute("INSERT INTO KORISNIK_KLJUCEVI (UserID, KljucID) SELECT UserID, KljucID FROM USERS, KLJUCEVI WHERE Login = 'ana' AND Naziv = 'user_view'");
				Context.User = LogOn(db, "admin", "admin");

				// A cache that is loaded and updated with no edits must leave ana's direct keys as
				// they were: user_view stays and no Admin key is added.
				new clsCachedUsers(new clsCachedGroups()).Update();

				StringDictionary own = Context.User.GetUserKeys("ana");
				Assert.True(own.ContainsKey("user_view"));
				Assert.False(own.ContainsKey("Admin"));
			}
		}
	}
}
