// Gives a finished DieEffect back to UIEffectProxy.
public delegate void PutDieEffect(DieEffect effect);
