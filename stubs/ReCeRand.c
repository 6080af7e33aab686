/* Stand-in for ReCeRand.dll, the native shuffler that Table.NewGame calls and that can't be had.
   Built by src/ReCell.csproj into libReCeRand.so, which Mono loads for "ReCeRand.dll".
   Shuffle fills pTargetArray with a permutation of the 52 card indexes 0 to 51, always the same
   for the same game number: a linear congruential generator seeded with the number draws each
   card from those left. */

int Shuffle(int GameNr, int *pTargetArray)
{
    int left[52];
    int count = 52;
    unsigned int seed = (unsigned int)GameNr;
    int i;

    for (i = 0; i < 52; i++)
        left[i] = i;
    for (i = 0; i < 52; i++) {
        seed = seed * 1664525u + 1013904223u;
        int pick = (int)((seed >> 16) % (unsigned int)count);
        pTargetArray[i] = left[pick];
        left[pick] = left[--count];
    }
    return 0;
}
