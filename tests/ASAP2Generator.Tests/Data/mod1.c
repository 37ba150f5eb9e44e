typedef unsigned char u8;
typedef enum { OFF, ON = 5, ERR = -2 } state_t;
struct rec { short x; int y; unsigned f1 : 3; unsigned f2 : 5; double d; };
union un { long l; u8 b[4]; };
u8 gu8 = 1;
signed char gs8;
state_t gstate;
float gf;
unsigned short arr[4];
int mat[2][3];
struct rec grec;
union un gun;
volatile const long vcl = 3;
void _start(void) {}
