struct rec2 { char c; unsigned short w; };
struct rec2 other[2];
unsigned int counter;
