/*
 * Adds nothing to InfoBlock; construction just hands the scanner to its base.
 */
using GarraLix.IO ;

namespace ASAP2Generator.SoftuneAbsParse
{
	class DPS : InfoBlock
	{
		public DPS(	BinaryScanner	scanner) : base(scanner)
		{
		}
	}
}
