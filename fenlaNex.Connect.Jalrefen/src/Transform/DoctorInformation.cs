/*
 * Holds a doctor's practice identifiers and login data. Password stores ciphertext: ChangePassword
 * encrypts with StringCipher under a fixed key, and GetPassword decrypts with that same key. Set
 * Password directly only to a value that is already encrypted.
 */
using Microsoft.Win32;
using System.Text;

namespace fenlaNex.Connect.Jalrefen.Transform
{
	public class DoctorInformation
	{
		public string Name { get; set; }
		public string Lanr { get; set; }
		public string Bsnr { get; set; }
		public string Url { get; set; }
		public string Customer { get; set; }
		public string Login { get; set; }

		public string Password { get; set; }

		private static byte[] PasswordBytes = Encoding.UTF8.GetBytes("PASSWORD_KEY_PLACEHOLDER");

		public void ChangePassword(string newPassword)
		{
			this.Password = StringCipher.Encrypt(newPassword, Encoding.UTF8.GetString(PasswordBytes));
		}

		public string GetPassword()
		{
			return StringCipher.Decrypt(this.Password, Encoding.UTF8.GetString(PasswordBytes));
		}

		public override string ToString()
		{
			return (this.Name != null) ? this.Name : "";
		}
	}
}
