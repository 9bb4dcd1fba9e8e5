/*
 * Tests CPasswordAdmin. A new instance maps each built-in password to its level and any other text
 * to User, and a password replaced with SetNewPassword stops matching. The static PasswordChanged
 * event fires only when CurrentPasswordLevel really changes. The second test writes the passwords
 * to a temporary file and checks that a new instance reads them back, and that rewriting with
 * shorter content gives the same bytes as a freshly written file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using EVDARIA.Common.Password;
using Xunit;

namespace MikroCAD.Tests.Common
{
    public class PasswordTests
    {
        [Fact]
        public void PasswordsGiveTheirLevels()
        {
            CPasswordAdmin Admin = new CPasswordAdmin();
            Assert.Equal(PasswordLevel.Adjust, Admin.GetPasswordLevel("a"));
            Assert.Equal(PasswordLevel.Admin, Admin.GetPasswordLevel("b"));
            Assert.Equal(PasswordLevel.SuperUserCustom, Admin.GetPasswordLevel("superuser"));
            // An unknown password gives the lowest level, User, rather than an error.
            Assert.Equal(PasswordLevel.User, Admin.GetPasswordLevel("wrong"));

            Admin.SetNewPassword(PasswordLevel.Admin, "admin");
            Assert.Equal(PasswordLevel.Admin, Admin.GetPasswordLevel("admin"));
            // The old Admin password no longer matches after the change and falls back to User.
            Assert.Equal(PasswordLevel.User, Admin.GetPasswordLevel("b"));
            // HasPasswordChanged is true when the given text differs from the password now stored
            // for the level, and false when it matches.
            Assert.True(Admin.HasPasswordChanged(PasswordLevel.Admin, "b"));
            Assert.False(Admin.HasPasswordChanged(PasswordLevel.Admin, "admin"));

            List<PasswordLevel> Changes = new List<PasswordLevel>();
            CPasswordAdmin.PasswordChangedDlg OnChange = Level => Changes.Add(Level);
            // The event and CurrentPasswordLevel are static and shared by every instance, so the
            // handler is removed again before the assertion; the level is left at User.
            CPasswordAdmin.PasswordChanged += OnChange;
            CPasswordAdmin.CurrentPasswordLevel = PasswordLevel.Admin;
            // The second assignment of the same level raises no event, which is why the expected
            // list holds Admin only once.
            CPasswordAdmin.CurrentPasswordLevel = PasswordLevel.Admin;
            CPasswordAdmin.CurrentPasswordLevel = PasswordLevel.User;
            CPasswordAdmin.PasswordChanged -= OnChange;
            Assert.Equal(new List<PasswordLevel> { PasswordLevel.Admin, PasswordLevel.User }, Changes);
        }

        [Fact]
        public void PasswordFileRoundTrips()
        {
            string stFile = Path.Combine(Path.GetTempPath(), "common_" + Guid.NewGuid().ToString("N") + ".pwd");
            CPasswordAdmin Admin = new CPasswordAdmin(stFile);
            // The constructor with a path creates the file at once, before any Write.
            Assert.True(File.Exists(stFile));
            Admin.SetNewPassword(PasswordLevel.Adjust, "a much longer adjust password");
            Admin.SetNewPassword(PasswordLevel.SuperUserCustom, "old");
            Admin.Write();
            // A second instance reads the file, so this checks the round trip through the file and
            // not the first instance's memory.
            Assert.Equal("a much longer adjust password", new CPasswordAdmin(stFile).GetPassword(PasswordLevel.Adjust));

            // A shorter file leaves nothing of the longer one behind.
            Admin.SetNewPassword(PasswordLevel.Adjust, "adj");
            Admin.SetNewPassword(PasswordLevel.SuperUserCustom, "new");
            Admin.Write();
            // A new instance writes the same two passwords to another file as reference; equal
            // bytes show that Write leaves none of the longer earlier content at the end of the
            // file.
            string stFresh = stFile + ".fresh";
            CPasswordAdmin Fresh = new CPasswordAdmin(stFresh);
            Fresh.SetNewPassword(PasswordLevel.Adjust, "adj");
            Fresh.SetNewPassword(PasswordLevel.SuperUserCustom, "new");
            Fresh.Write();
            Assert.Equal(File.ReadAllBytes(stFresh), File.ReadAllBytes(stFile));

            CPasswordAdmin Reloaded = new CPasswordAdmin(stFile);
            Assert.Equal("adj", Reloaded.GetPassword(PasswordLevel.Adjust));
            Assert.Equal("new", Reloaded.GetPassword(PasswordLevel.SuperUserCustom));
        }
    }
}
