/*
 * Holds the progress of one save as a plain data object: a mailbox name, a folder path, and counts
 * of loaded and saved messages, each exposed through a property that only reads or assigns its
 * field.
 */
using System.Runtime.CompilerServices;
namespace RensaNix
{
	public class savingLogProgress
	{
		private string mailboxName;

		private string folderPath;

		private long loadedMessageCount;

		private long savedMessageCount;

		public string mailbox_name
		{
			// NoInlining keeps every accessor a real call that the JIT never folds into the
			// caller.
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.mailboxName;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.mailboxName = value;
			}
		}

		public string folder_path
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.folderPath;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.folderPath = value;
			}
		}

		/// <summary>
		/// Starts at zero; setters accept any long, so values are stored unchecked.
		/// </summary>
		public long loaded_message_count
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.loadedMessageCount;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.loadedMessageCount = value;
			}
		}

		public long saved_message_count
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.savedMessageCount;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.savedMessageCount = value;
			}
		}
	}
}
