// Called by SnakeData after the snake's length or hp changes (its eating range follows the size).
public delegate void UpdateSnakeEatR();
