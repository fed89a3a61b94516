/*
 * Provides 139 lazily built text constants from one shared byte array. The static constructor
 * first reverses a per-position XOR mask over the whole array, once. After that, each TextN
 * accessor decodes its own fixed byte range as UTF-8 on its first call and stores the result in
 * the matching cache slot. Later calls return the cached string without reading the bytes again.
 * Because the type initializer runs before any member is used, Decode only ever sees the array in
 * its unmasked form. The accessors' offset and length pairs follow one another in index order with
 * no gaps.
 */
using System.Runtime.InteropServices;
using System.Text;

namespace LantaLix.PrintConnector.Model.Internal
{
	[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
	internal class EncodedStrings
	{
		/// <summary>
		/// Holds the table bytes. The static constructor rewrites every element in place, so after
		/// type initialization the array holds UTF-8 bytes rather than the stored form, and the
		/// stored values can no longer be read from it. Each accessor reads only its own offset and
		/// length slice.
		/// </summary>
		internal static byte[] data;

		/// <summary>
		/// One slot per accessor, indexed 0 to 138 to match the TextN number. A null slot means
		/// that string has not been decoded yet, so the ?? in each accessor treats any non-null
		/// value, including an empty string, as already cached.
		/// </summary>
		internal static string[] cache;

		/// <summary>
		/// Turns one byte range into a string and memoizes it. index picks the cache slot and must
		/// equal the calling accessor's number; offset and length count bytes, not characters. No
		/// lock is taken, so two threads making the first call together may both decode and both
		/// store; the strings are equal, so the later write simply replaces the earlier one.
		/// </summary>
		private static string Decode(int index, int offset, int length)
		{
		    // Encoding.UTF8 substitutes replacement characters for malformed sequences instead of
		    // throwing, so a range that split a multi-byte character would yield U+FFFD. A range
		    // running past the end of data throws ArgumentOutOfRangeException before the slot is
		    // written, so the slot stays null and the next call decodes again.
		    string text = Encoding.UTF8.GetString(data, offset, length);
			// Storing before returning lets every later call to the same accessor skip Decode.
			// Returning the local text, rather than rereading the slot, hands this caller the
			// value it built even if another thread writes the slot meanwhile.
			cache[index] = text;
			return text;
		}

		/// <summary>
		/// Runs once per AppDomain, before the first access to any member, so no accessor can
		/// observe data in its stored form. If it threw, every later use of the type would raise
		/// TypeInitializationException.
		/// </summary>
		static EncodedStrings()
		{
			// Sized for exactly the 139 accessors Text0 through Text138; every slot starts null.
			cache = new string[139];
			// These are stored values, not text, until the loop below has run over them. The
			// accessor ranges index into this array after that loop.
			data = new byte[]{254, 251, 152, 153, 159, 251, 252, 254, 146, 147, 145, 224, 227, 146, 231, 227, 255, 143, 143, 148, 255, 249, 140, 143, 159, 135, 131, 242, 134, 154, 245, 243, 178, 179, 165, 205, 187, 191, 184, 180, 176, 194, 180, 184, 197, 176, 189, 195, 163, 162, 173, 173, 218, 168, 172, 176, 162, 161, 166, 212, 187, 163, 160, 214, 220, 198, 170, 221, 219, 169, 193, 212, 214, 219, 162, 212, 213, 222, 161, 213, 185, 191, 193, 186, 159, 145, 146, 146, 134, 211, 159, 129, 147, 153, 212, 166, 186, 164, 167, 165, 171, 189, 236, 190, 167, 177, 182, 168, 165, 162, 228, 170, 180, 251, 187, 182, 179, 175, 169, 169, 183, 161, 128, 189, 179, 182, 167, 176, 10, 88, 92, 72, 92, 91, 12, 121, 80, 74, 71, 70, 67, 85, 116, 87, 83, 85, 76, 92, 76, 31, 75, 84, 70, 91, 16, 80, 82, 90, 93, 91, 99, 120, 124, 123, 111, 123, 101, 123, 103, 35, 114, 104, 97, 111, 112, 118, 58, 111, 119, 57, 125, 109, 121, 124, 102, 118, 48, 126, 100, 55, 112, 112, 6, 14, 28, 12, 78, 27, 4, 8, 66, 19, 18, 8, 8, 19, 1, 23, 84, 58, 27, 26, 27, 12, 15, 93, 6, 28, 80, 5, 30, 18, 84, 5, 43, 63, 32, 25, 34, 42, 45, 62, 39, 99, 51, 53, 39, 53, 48, 101, 14, 41, 49, 62, 57, 58, 46, 13, 32, 58, 62, 37, 51, 37, 116, 34, 195, 223, 192, 137, 207, 203, 193, 196, 204, 202, 211, 213, 212, 198, 208, 204, 204, 222, 152, 203, 215, 216, 212, 201, 193, 157, 252, 216, 213, 210, 218, 214, 239, 171, 237, 231, 233, 230, 226, 232, 162, 230, 242, 243, 233, 245, 233, 180, 241, 175, 207, 240, 240, 172, 174, 194, 221, 227, 245, 227, 247, 227, 253, 251, 141, 184, 145, 154, 154, 138, 129, 208, 162, 176, 133, 147, 143, 134, 136, 171, 143, 150, 154, 156, 140, 167, 206, 158, 157, 158, 128, 132, 130, 146, 134, 155, 171, 166, 173, 188, 189, 170, 190, 163, 163, 174, 165, 177, 180, 174, 170, 177, 191, 169, 182, 184, 179, 186, 175, 181, 189, 161, 164, 161, 164, 190, 186, 161, 79, 89, 70, 72, 67, 74, 72, 76, 86, 70, 84, 72, 75, 66, 64, 68, 78, 94, 76, 80, 83, 90, 69, 68, 75, 74, 125, 124, 82, 83, 107, 125, 66, 102, 101, 122, 125, 105, 106, 107, 123, 122, 121, 120, 75, 74, 96, 97, 82, 83, 117, 116, 109, 108, 122, 123, 116, 104, 109, 66, 111, 100, 96, 112, 7, 55, 43, 28, 28, 29, 9, 3, 22, 32, 15, 15, 18, 21, 11, 9, 41, 30, 12, 37, 61, 16, 18, 9, 0, 28, 28, 45, 38, 5, 29, 27, 62, 23, 24, 59, 39, 33, 56, 40, 48, 48, 16, 46, 52, 51, 10, 36, 55, 62, 28, 60, 40, 54, 63, 56, 27, 61, 36, 52, 36, 49, 53, 54, 207, 226, 204, 245, 242, 144, 240, 254, 245, 231, 131, 241, 244, 238, 234, 241, 255, 245, 237, 244, 157, 236, 197, 206, 198, 214, 221, 237, 245, 194, 198, 199, 239, 229, 252, 202, 225, 225, 248, 255, 237, 239, 211, 228, 242, 219, 199, 234, 244, 239, 234, 246, 242, 195, 204, 239, 251, 253, 228, 205, 219, 248, 250, 252, 158, 132, 154, 154, 178, 188, 161, 172, 176, 183, 176, 179, 175, 169, 176, 160, 168, 180, 141, 141, 142, 138, 136, 173, 147, 135, 152, 138, 198, 138, 168, 161, 175, 166, 184, 149, 181, 254, 177, 142, 248, 159, 144, 179, 169, 160, 182, 164, 183, 251, 158, 176, 178, 186, 175, 129, 129, 158, 145, 131, 130, 179, 187, 182, 118, 127, 90, 64, 73, 72, 73, 95, 114, 81, 73, 79, 82, 66, 86, 118, 117, 125, 108, 110, 127, 109, 121, 97, 127, 90, 83, 67, 89, 68, 91, 83, 126, 87, 95, 96, 96, 107, 99, 122, 113, 95, 67, 116, 116, 117, 97, 107, 110, 77, 125, 107, 109, 118, 115, 115, 78, 65, 101, 127, 66, 101, 125, 114, 13, 14, 26, 57, 28, 6, 2, 25, 7, 17, 64, 3, 31, 71, 55, 40, 59, 41, 44, 29, 17, 28, 94, 45, 0, 26, 30, 5, 19, 5, 84, 49, 56, 34, 62, 44, 60, 28, 1, 12, 16, 23, 16, 19, 15, 9, 16, 0, 8, 32, 104, 36, 2, 36, 109, 32, 82, 15, 12, 123, 120, 39, 39, 16, 216, 217, 199, 219, 142, 236, 195, 195, 214, 198, 216, 213, 156, 242, 215, 192, 200, 242, 252, 131, 158, 196, 140, 192, 254, 210, 222, 214, 195, 214, 211, 208, 195, 207, 178, 169, 245, 190, 241, 206, 237, 238, 237, 224, 232, 227, 190, 165, 225, 169, 229, 218, 164, 195, 204, 239, 253, 244, 226, 240, 251, 183, 210, 252, 134, 142, 155, 181, 189, 162, 173, 191, 182, 135, 143, 130, 186, 179, 150, 140, 157, 156, 157, 139, 174, 141, 149, 147, 134, 150, 130, 173, 170, 144, 135, 145, 166, 167, 254, 253, 224, 171, 160, 161, 231, 171, 161, 175, 162, 171, 161, 224, 247, 190, 181, 169, 170, 166, 241, 185, 130, 151, 150, 144, 251, 179, 133, 128, 99, 110, 124, 4, 74, 124, 109, 107, 103, 113, 13, 69, 100, 102, 112, 102, 114, 22, 92, 119, 113, 111, 125, 104, 97, 118, 29, 85, 120, 120, 100, 103, 69, 70, 88, 93, 35, 124, 72, 72, 84, 74, 67, 68, 59, 119, 96, 99, 109, 105, 113, 109, 123, 50, 115, 48, 99, 62, 118, 60, 101, 83, 81, 67, 35, 40, 45, 84, 26, 6, 10, 11, 80, 87, 14, 2, 75, 20, 39, 10, 23, 11, 10, 28, 13, 12, 21, 18, 28, 78, 11, 65, 11, 90, 7, 49, 15, 29, 1, 10, 11, 114, 55, 125, 63, 110, 50, 58, 118, 58, 105, 33, 29, 41, 57, 41, 54, 54, 63, 46, 19, 63, 32, 57, 55, 21, 61, 33, 217, 150, 156, 132, 202, 251, 201, 213, 214, 226, 204, 209, 206, 198, 230, 204, 206, 200, 133, 141, 147, 219, 248, 210, 197, 221, 195, 210, 215, 219, 209, 243, 235, 232, 252, 230, 252, 178, 247, 189, 255, 204, 245, 245, 246, 242, 240, 213, 251, 239, 240, 185, 247, 236, 188, 243, 253, 231, 176, 226, 243, 227, 186, 216, 133, 133, 129, 157, 129, 157, 133, 131, 133, 195, 155, 209, 155, 199, 148, 132, 142, 147, 187, 139, 155, 158, 136, 148, 156, 148, 208, 129, 153, 132, 128, 134, 169, 185, 161, 185, 186, 225, 226, 227, 234, 252, 252, 172, 167, 164, 172, 172, 180, 190, 230, 133, 130, 131, 128, 243, 248, 236, 249, 141, 138, 255, 235, 233, 91, 94, 77, 92, 75, 17, 2, 7, 11, 78, 65, 66, 78, 78, 74, 64, 75, 78, 93, 76, 91, 126, 18, 92, 95, 82, 66, 90, 127, 89, 82, 90, 93, 106, 122, 103, 103, 97, 107, 72, 112, 113, 111, 115, 86, 117, 109, 107, 110, 114, 118, 126, 62, 112, 114, 61, 105, 35, 109, 49, 101, 99, 117, 103, 30, 14, 12, 71, 64, 65, 60, 31, 11, 13, 20, 8, 8, 0, 68, 10, 20, 91, 3, 73, 3, 95, 26, 20, 28, 26, 3, 25, 19, 19, 90, 91, 100, 15, 45, 58, 39, 40, 34, 109, 54, 42, 45, 36, 102, 55, 54, 44, 52, 47, 61, 43, 126, 110, 56, 56, 33, 48, 112, 96, 21, 109, 8, 5, 216, 194, 198, 221, 203, 221, 248, 200, 209, 215, 229, 204, 199, 206, 200, 133, 251, 216, 204, 208, 209, 209, 156, 202, 219, 199, 216, 145, 192, 210, 198, 204, 170, 253, 237, 251, 247, 175, 224, 226, 236, 228, 160, 239, 231, 234, 225, 165, 238, 243, 249, 237, 190, 251, 243, 248, 225, 253, 183, 229, 182, 241, 253, 225, 175, 134, 137, 128, 130, 207, 173, 142, 150, 138, 143, 143, 182, 131, 130, 197, 187, 152, 140, 144, 145, 145, 159, 199, 174, 151, 130, 158, 134, 149, 155, 141, 137, 170, 166, 166, 160, 239, 148, 255, 240, 243, 224, 128, 165, 179, 173, 170, 180, 159, 189, 170, 183, 184, 178, 253, 166, 186, 189, 180, 246, 167, 166, 188, 68, 95, 77, 91, 14, 29, 72, 72, 81, 64, 0, 19, 103, 73, 75, 81, 82, 94, 74, 25, 122, 90, 79, 84, 85, 93, 16, 69, 95, 90, 81, 21, 122, 121, 97, 103, 122, 106, 126, 45, 117, 106, 116, 105, 38, 113, 97, 119, 99, 59, 116, 118, 112, 120, 60, 115, 115, 126, 117, 101, 115, 100, 96, 116, 14, 15, 26, 12, 29, 65, 24, 8, 17, 23, 21, 18, 3, 21, 20, 18, 30, 43, 10, 16, 16, 11, 25, 15, 1, 93, 8, 28, 26, 59, 29, 22, 47, 37, 43, 44, 96, 55, 33, 33, 17, 14, 1, 19, 18, 35, 43, 38, 10, 41, 49, 55, 42, 58, 46, 46, 30, 58, 51, 52, 56, 52, 49, 38, 209, 207, 201, 221, 203, 219, 197, 192, 199, 222, 228, 196, 213, 196, 214, 204, 202, 207, 209, 214, 208, 249, 213, 209, 215, 253, 209, 220, 211, 231, 213, 193, 254, 238, 250, 231, 199, 252, 223, 224, 246, 243, 201, 242, 213, 238, 232, 224, 244, 239, 203, 244, 234, 239, 221, 249, 246, 225, 245, 226, 229, 196, 249, 225, 154, 187, 135, 155, 154, 188, 129, 153, 146, 182, 147, 132, 148, 137, 133, 136, 159, 168, 149, 141, 142, 175, 157, 142, 129, 132, 159, 131, 146, 162, 135, 144, 153, 152, 132, 153, 170, 169, 141, 174, 182, 170, 175, 175, 135, 164, 176, 172, 181, 181, 145, 189, 145, 170, 168, 173, 167, 167, 128, 176, 162, 191, 157, 177, 122, 74, 92, 65, 107, 66, 77, 68, 78, 98, 67, 85, 79, 72, 74, 118, 79, 89, 82, 92, 93, 75, 104, 82, 115, 87, 84, 67, 83, 68, 71, 118, 73, 77, 122, 102, 99, 78, 104, 105, 112, 102, 115, 114, 69, 104, 106, 113, 127, 117, 108, 73, 108, 118, 114, 105, 83, 112, 100, 120, 121, 121, 68, 103, 3, 5, 28, 12, 28, 33, 13, 0, 7, 51, 18, 8, 8, 19, 1, 23, 59, 31, 28, 11, 27, 12, 15, 40, 1, 22, 2, 31, 23, 26, 17, 37, 43, 56, 59, 62, 33, 61, 40, 29, 48, 44, 54, 40, 34, 34, 32, 101, 54, 50, 59, 60, 48, 60, 57, 125, 57, 54, 41, 113, 62, 54, 39, 117, 200, 206, 205, 199, 142, 206, 192, 223, 199, 194, 196, 216, 134, 198, 199, 209, 211, 205, 217, 205, 219, 219, 146, 241, 219, 208, 213, 223, 213, 210, 228, 199, 229, 239, 253, 234, 250, 198, 232, 200, 239, 226, 233, 237, 202, 238, 231, 224, 244, 248, 253, 210, 251, 230, 221, 254, 230, 250, 230, 240, 226, 254, 251, 251, 161, 142, 145, 146, 222, 146, 194, 157, 134, 133, 129, 145, 150, 139, 141, 134, 155, 143, 145, 150, 144, 208, 140, 153, 148, 156, 133, 133, 134, 130, 128, 219, 190, 162, 174, 189, 167, 169, 170, 255, 246, 173, 163, 173, 188, 176, 191, 245, 167, 132, 168, 190, 165, 238, 161, 243, 170, 163, 163, 170, 230, 170, 250, 173, 90, 88};
			// Reverses the mask by XOR-ing each byte with its own index and with 170. The int
			// result is cast back to byte, so only the low eight bits of i count. Worked case:
			// index 300 is 0x12C, and 0x12C ^ 0xAA cast to byte is 0x86, the same mask as index
			// 44, since 0x2C ^ 0xAA is also 0x86; the mask therefore repeats every 256 bytes.
			// Running the loop a second time would restore the stored form, because XOR with the
			// same value undoes itself.
			for (int i = 0; i < data.Length; i++)
				data[i] = (byte)(data[i] ^ i ^ 170);
		}

		/// <summary>
		/// Decodes bytes 0 to 4 on first call. Every later accessor starts exactly where the
		/// previous one ended; for example, 0 plus 5 gives 5, Text1's offset.
		/// </summary>
		public static string Text0()
		{
			return cache[0] ?? Decode(0, 0, 5);
		}

		/// <summary>
		/// Range 5 to 10: offset 5 plus length 6 gives 11, which is Text2's offset.
		/// </summary>
		public static string Text1()
		{
			return cache[1] ?? Decode(1, 5, 6);
		}

		/// <summary>
		/// 36 bytes from 11, ending at index 46. Text3 starts at 47 with the same length, so the
		/// two are adjacent slices of equal size.
		/// </summary>
		public static string Text2()
		{
			return cache[2] ?? Decode(2, 11, 36);
		}

		public static string Text3()
		{
			return cache[3] ?? Decode(3, 47, 36);
		}

		public static string Text4()
		{
			return cache[4] ?? Decode(4, 83, 39);
		}

		/// <summary>
		/// The longest range in the table: 87 bytes from 122 to 208. Since UTF-8 never yields more
		/// UTF-16 characters than bytes, the string holds at most 87 characters, and fewer if any
		/// are multi-byte.
		/// </summary>
		public static string Text5()
		{
			return cache[5] ?? Decode(5, 122, 87);
		}

		public static string Text6()
		{
			return cache[6] ?? Decode(6, 209, 18);
		}

		public static string Text7()
		{
			return cache[7] ?? Decode(7, 227, 55);
		}

		/// <summary>
		/// 20 bytes from 282 to 301, followed by a 4-byte range at 302 for Text9.
		/// </summary>
		public static string Text8()
		{
			return cache[8] ?? Decode(8, 282, 20);
		}

		public static string Text9()
		{
			return cache[9] ?? Decode(9, 302, 4);
		}

		public static string Text10()
		{
			return cache[10] ?? Decode(10, 306, 23);
		}

		public static string Text11()
		{
			return cache[11] ?? Decode(11, 329, 12);
		}

		/// <summary>
		/// A two-byte range at 341 and 342, so the string holds one or two characters depending on
		/// whether the bytes form a single multi-byte sequence.
		/// </summary>
		public static string Text12()
		{
			return cache[12] ?? Decode(12, 341, 2);
		}

		public static string Text13()
		{
			return cache[13] ?? Decode(13, 343, 12);
		}

		public static string Text14()
		{
			return cache[14] ?? Decode(14, 355, 8);
		}

		public static string Text15()
		{
			return cache[15] ?? Decode(15, 363, 11);
		}

		public static string Text16()
		{
			return cache[16] ?? Decode(16, 374, 16);
		}

		public static string Text17()
		{
			return cache[17] ?? Decode(17, 390, 8);
		}

		public static string Text18()
		{
			return cache[18] ?? Decode(18, 398, 4);
		}

		public static string Text19()
		{
			return cache[19] ?? Decode(19, 402, 4);
		}

		public static string Text20()
		{
			return cache[20] ?? Decode(20, 406, 18);
		}

		public static string Text21()
		{
			return cache[21] ?? Decode(21, 424, 8);
		}

		public static string Text22()
		{
			return cache[22] ?? Decode(22, 432, 9);
		}

		/// <summary>
		/// A one-byte range at 441, so the result is a single character. Text24 at 442 is likewise
		/// one byte.
		/// </summary>
		public static string Text23()
		{
			return cache[23] ?? Decode(23, 441, 1);
		}

		public static string Text24()
		{
			return cache[24] ?? Decode(24, 442, 1);
		}

		public static string Text25()
		{
			return cache[25] ?? Decode(25, 443, 47);
		}

		public static string Text26()
		{
			return cache[26] ?? Decode(26, 490, 4);
		}

		public static string Text27()
		{
			return cache[27] ?? Decode(27, 494, 4);
		}

		public static string Text28()
		{
			return cache[28] ?? Decode(28, 498, 17);
		}

		public static string Text29()
		{
			return cache[29] ?? Decode(29, 515, 18);
		}

		/// <summary>
		/// 60 bytes from 533 to 592, the second-longest range after Text5's 87.
		/// </summary>
		public static string Text30()
		{
			return cache[30] ?? Decode(30, 533, 60);
		}

		public static string Text31()
		{
			return cache[31] ?? Decode(31, 593, 10);
		}

		public static string Text32()
		{
			return cache[32] ?? Decode(32, 603, 12);
		}

		public static string Text33()
		{
			return cache[33] ?? Decode(33, 615, 40);
		}

		public static string Text34()
		{
			return cache[34] ?? Decode(34, 655, 45);
		}

		public static string Text35()
		{
			return cache[35] ?? Decode(35, 700, 26);
		}

		/// <summary>
		/// Another single-byte range, at 726, between Text35 ending at 725 and Text37 starting at
		/// 727.
		/// </summary>
		public static string Text36()
		{
			return cache[36] ?? Decode(36, 726, 1);
		}

		public static string Text37()
		{
			return cache[37] ?? Decode(37, 727, 14);
		}

		public static string Text38()
		{
			return cache[38] ?? Decode(38, 741, 12);
		}

		public static string Text39()
		{
			return cache[39] ?? Decode(39, 753, 7);
		}

		public static string Text40()
		{
			return cache[40] ?? Decode(40, 760, 2);
		}

		public static string Text41()
		{
			return cache[41] ?? Decode(41, 762, 1);
		}

		public static string Text42()
		{
			return cache[42] ?? Decode(42, 763, 4);
		}

		public static string Text43()
		{
			return cache[43] ?? Decode(43, 767, 14);
		}

		public static string Text44()
		{
			return cache[44] ?? Decode(44, 781, 11);
		}

		public static string Text45()
		{
			return cache[45] ?? Decode(45, 792, 15);
		}

		public static string Text46()
		{
			return cache[46] ?? Decode(46, 807, 12);
		}

		/// <summary>
		/// 53 bytes from 819 to 871; Text48 continues at 872.
		/// </summary>
		public static string Text47()
		{
			return cache[47] ?? Decode(47, 819, 53);
		}

		public static string Text48()
		{
			return cache[48] ?? Decode(48, 872, 8);
		}

		public static string Text49()
		{
			return cache[49] ?? Decode(49, 880, 6);
		}

		public static string Text50()
		{
			return cache[50] ?? Decode(50, 886, 6);
		}

		public static string Text51()
		{
			return cache[51] ?? Decode(51, 892, 7);
		}

		public static string Text52()
		{
			return cache[52] ?? Decode(52, 899, 7);
		}

		public static string Text53()
		{
			return cache[53] ?? Decode(53, 906, 7);
		}

		public static string Text54()
		{
			return cache[54] ?? Decode(54, 913, 9);
		}

		public static string Text55()
		{
			return cache[55] ?? Decode(55, 922, 10);
		}

		public static string Text56()
		{
			return cache[56] ?? Decode(56, 932, 17);
		}

		/// <summary>
		/// Three two-byte ranges run back to back from here: 949, 951 and 953, for Text57, Text58
		/// and Text59.
		/// </summary>
		public static string Text57()
		{
			return cache[57] ?? Decode(57, 949, 2);
		}

		public static string Text58()
		{
			return cache[58] ?? Decode(58, 951, 2);
		}

		public static string Text59()
		{
			return cache[59] ?? Decode(59, 953, 2);
		}

		public static string Text60()
		{
			return cache[60] ?? Decode(60, 955, 17);
		}

		public static string Text61()
		{
			return cache[61] ?? Decode(61, 972, 17);
		}

		public static string Text62()
		{
			return cache[62] ?? Decode(62, 989, 12);
		}

		public static string Text63()
		{
			return cache[63] ?? Decode(63, 1001, 5);
		}

		public static string Text64()
		{
			return cache[64] ?? Decode(64, 1006, 21);
		}

		public static string Text65()
		{
			return cache[65] ?? Decode(65, 1027, 17);
		}

		public static string Text66()
		{
			return cache[66] ?? Decode(66, 1044, 21);
		}

		public static string Text67()
		{
			return cache[67] ?? Decode(67, 1065, 22);
		}

		public static string Text68()
		{
			return cache[68] ?? Decode(68, 1087, 19);
		}

		public static string Text69()
		{
			return cache[69] ?? Decode(69, 1106, 22);
		}

		public static string Text70()
		{
			return cache[70] ?? Decode(70, 1128, 33);
		}

		public static string Text71()
		{
			return cache[71] ?? Decode(71, 1161, 7);
		}

		public static string Text72()
		{
			return cache[72] ?? Decode(72, 1168, 5);
		}

		/// <summary>
		/// Three bytes from 1173 to 1175, then four-byte ranges at 1176 and 1180 for Text74 and
		/// Text75.
		/// </summary>
		public static string Text73()
		{
			return cache[73] ?? Decode(73, 1173, 3);
		}

		public static string Text74()
		{
			return cache[74] ?? Decode(74, 1176, 4);
		}

		public static string Text75()
		{
			return cache[75] ?? Decode(75, 1180, 4);
		}

		public static string Text76()
		{
			return cache[76] ?? Decode(76, 1184, 7);
		}

		public static string Text77()
		{
			return cache[77] ?? Decode(77, 1191, 5);
		}

		public static string Text78()
		{
			return cache[78] ?? Decode(78, 1196, 26);
		}

		public static string Text79()
		{
			return cache[79] ?? Decode(79, 1222, 27);
		}

		public static string Text80()
		{
			return cache[80] ?? Decode(80, 1249, 21);
		}

		public static string Text81()
		{
			return cache[81] ?? Decode(81, 1270, 6);
		}

		public static string Text82()
		{
			return cache[82] ?? Decode(82, 1276, 14);
		}

		/// <summary>
		/// 54 bytes from 1290 to 1343; Text84 begins at 1344.
		/// </summary>
		public static string Text83()
		{
			return cache[83] ?? Decode(83, 1290, 54);
		}

		public static string Text84()
		{
			return cache[84] ?? Decode(84, 1344, 12);
		}

		public static string Text85()
		{
			return cache[85] ?? Decode(85, 1356, 10);
		}

		public static string Text86()
		{
			return cache[86] ?? Decode(86, 1366, 10);
		}

		public static string Text87()
		{
			return cache[87] ?? Decode(87, 1376, 17);
		}

		public static string Text88()
		{
			return cache[88] ?? Decode(88, 1393, 21);
		}

		public static string Text89()
		{
			return cache[89] ?? Decode(89, 1414, 6);
		}

		/// <summary>
		/// Length 0 at offset 1420: GetString returns an empty string, which is not null, so it is
		/// stored and every later call returns it from the cache without decoding again.
		/// </summary>
		public static string Text90()
		{
			return cache[90] ?? Decode(90, 1420, 0);
		}

		/// <summary>
		/// Shares offset 1420 with Text90. Because Text90 consumes no bytes, this 47-byte range is
		/// the one that actually covers 1420 to 1466.
		/// </summary>
		public static string Text91()
		{
			return cache[91] ?? Decode(91, 1420, 47);
		}

		public static string Text92()
		{
			return cache[92] ?? Decode(92, 1467, 15);
		}

		public static string Text93()
		{
			return cache[93] ?? Decode(93, 1482, 4);
		}

		public static string Text94()
		{
			return cache[94] ?? Decode(94, 1486, 3);
		}

		public static string Text95()
		{
			return cache[95] ?? Decode(95, 1489, 12);
		}

		public static string Text96()
		{
			return cache[96] ?? Decode(96, 1501, 11);
		}

		public static string Text97()
		{
			return cache[97] ?? Decode(97, 1512, 8);
		}

		public static string Text98()
		{
			return cache[98] ?? Decode(98, 1520, 8);
		}

		public static string Text99()
		{
			return cache[99] ?? Decode(99, 1528, 8);
		}

		public static string Text100()
		{
			return cache[100] ?? Decode(100, 1536, 10);
		}

		public static string Text101()
		{
			return cache[101] ?? Decode(101, 1546, 11);
		}

		public static string Text102()
		{
			return cache[102] ?? Decode(102, 1557, 15);
		}

		public static string Text103()
		{
			return cache[103] ?? Decode(103, 1572, 6);
		}

		public static string Text104()
		{
			return cache[104] ?? Decode(104, 1578, 8);
		}

		public static string Text105()
		{
			return cache[105] ?? Decode(105, 1586, 11);
		}

		public static string Text106()
		{
			return cache[106] ?? Decode(106, 1597, 8);
		}

		public static string Text107()
		{
			return cache[107] ?? Decode(107, 1605, 12);
		}

		public static string Text108()
		{
			return cache[108] ?? Decode(108, 1617, 12);
		}

		public static string Text109()
		{
			return cache[109] ?? Decode(109, 1629, 6);
		}

		public static string Text110()
		{
			return cache[110] ?? Decode(110, 1635, 9);
		}

		public static string Text111()
		{
			return cache[111] ?? Decode(111, 1644, 8);
		}

		public static string Text112()
		{
			return cache[112] ?? Decode(112, 1652, 12);
		}

		public static string Text113()
		{
			return cache[113] ?? Decode(113, 1664, 4);
		}

		public static string Text114()
		{
			return cache[114] ?? Decode(114, 1668, 11);
		}

		public static string Text115()
		{
			return cache[115] ?? Decode(115, 1679, 7);
		}

		public static string Text116()
		{
			return cache[116] ?? Decode(116, 1686, 9);
		}

		public static string Text117()
		{
			return cache[117] ?? Decode(117, 1695, 2);
		}

		public static string Text118()
		{
			return cache[118] ?? Decode(118, 1697, 11);
		}

		public static string Text119()
		{
			return cache[119] ?? Decode(119, 1708, 7);
		}

		public static string Text120()
		{
			return cache[120] ?? Decode(120, 1715, 11);
		}

		public static string Text121()
		{
			return cache[121] ?? Decode(121, 1726, 11);
		}

		public static string Text122()
		{
			return cache[122] ?? Decode(122, 1737, 7);
		}

		public static string Text123()
		{
			return cache[123] ?? Decode(123, 1744, 7);
		}

		public static string Text124()
		{
			return cache[124] ?? Decode(124, 1751, 8);
		}

		public static string Text125()
		{
			return cache[125] ?? Decode(125, 1759, 8);
		}

		/// <summary>
		/// 48 bytes from 1767 to 1814, the longest range among Text91 to Text138.
		/// </summary>
		public static string Text126()
		{
			return cache[126] ?? Decode(126, 1767, 48);
		}

		public static string Text127()
		{
			return cache[127] ?? Decode(127, 1815, 7);
		}

		public static string Text128()
		{
			return cache[128] ?? Decode(128, 1822, 9);
		}

		public static string Text129()
		{
			return cache[129] ?? Decode(129, 1831, 5);
		}

		public static string Text130()
		{
			return cache[130] ?? Decode(130, 1836, 10);
		}

		public static string Text131()
		{
			return cache[131] ?? Decode(131, 1846, 13);
		}

		public static string Text132()
		{
			return cache[132] ?? Decode(132, 1859, 7);
		}

		public static string Text133()
		{
			return cache[133] ?? Decode(133, 1866, 15);
		}

		public static string Text134()
		{
			return cache[134] ?? Decode(134, 1881, 10);
		}

		public static string Text135()
		{
			return cache[135] ?? Decode(135, 1891, 8);
		}

		/// <summary>
		/// Three bytes from 1899 to 1901, between Text135 ending at 1898 and Text137 starting at
		/// 1902.
		/// </summary>
		public static string Text136()
		{
			return cache[136] ?? Decode(136, 1899, 3);
		}

		public static string Text137()
		{
			return cache[137] ?? Decode(137, 1902, 13);
		}

		/// <summary>
		/// The final range: 1915 plus 7 ends at index 1921. Taken together, the accessors read
		/// bytes 0 to 1921 once each, with no gap or overlap. Another accessor would therefore need
		/// offset 1922 and a 140-slot cache.
		/// </summary>
		public static string Text138()
		{
			return cache[138] ?? Decode(138, 1915, 7);
		}
	}
}
